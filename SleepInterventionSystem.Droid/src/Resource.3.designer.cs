#pragma warning disable 1591

namespace SleepInterventionSystem.Droid {
	
	
	/// <summary>
	///  Auto-generated class to reference resources in the project.
	/// </summary>
	public partial class Resource {
		
		public partial class String
		{
			
			// aapt resource value: 0x7f0a0089
			public const int ApplicationName = 2131361929;
			
			// aapt resource value: 0x7f0a0088
			public const int Hello = 2131361928;
			
			// aapt resource value: 0x7f0a008a
			public const int Load_More = 2131361930;
			
			// aapt resource value: 0x7f0a0052
			public const int abc_action_bar_home_description = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int abc_action_bar_up_description = 2131361875;
			
			// aapt resource value: 0x7f0a0054
			public const int abc_action_menu_overflow_description = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int abc_action_mode_done = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int abc_activity_chooser_view_see_all = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int abc_activitychooserview_choose_application = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int abc_capital_off = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int abc_capital_on = 2131361881;
			
			// aapt resource value: 0x7f0a006e
			public const int abc_font_family_body_1_material = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int abc_font_family_body_2_material = 2131361903;
			
			// aapt resource value: 0x7f0a0070
			public const int abc_font_family_button_material = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int abc_font_family_caption_material = 2131361905;
			
			// aapt resource value: 0x7f0a0072
			public const int abc_font_family_display_1_material = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int abc_font_family_display_2_material = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int abc_font_family_display_3_material = 2131361908;
			
			// aapt resource value: 0x7f0a0075
			public const int abc_font_family_display_4_material = 2131361909;
			
			// aapt resource value: 0x7f0a0076
			public const int abc_font_family_headline_material = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int abc_font_family_menu_material = 2131361911;
			
			// aapt resource value: 0x7f0a0078
			public const int abc_font_family_subhead_material = 2131361912;
			
			// aapt resource value: 0x7f0a0079
			public const int abc_font_family_title_material = 2131361913;
			
			// aapt resource value: 0x7f0a005a
			public const int abc_menu_alt_shortcut_label = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int abc_menu_ctrl_shortcut_label = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int abc_menu_delete_shortcut_label = 2131361884;
			
			// aapt resource value: 0x7f0a005d
			public const int abc_menu_enter_shortcut_label = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int abc_menu_function_shortcut_label = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int abc_menu_meta_shortcut_label = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int abc_menu_shift_shortcut_label = 2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int abc_menu_space_shortcut_label = 2131361889;
			
			// aapt resource value: 0x7f0a0062
			public const int abc_menu_sym_shortcut_label = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int abc_prepend_shortcut_label = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int abc_search_hint = 2131361892;
			
			// aapt resource value: 0x7f0a0065
			public const int abc_searchview_description_clear = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int abc_searchview_description_query = 2131361894;
			
			// aapt resource value: 0x7f0a0067
			public const int abc_searchview_description_search = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int abc_searchview_description_submit = 2131361896;
			
			// aapt resource value: 0x7f0a0069
			public const int abc_searchview_description_voice = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int abc_shareactionprovider_share_with = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int abc_shareactionprovider_share_with_application = 2131361899;
			
			// aapt resource value: 0x7f0a006c
			public const int abc_toolbar_collapse_description = 2131361900;
			
			// aapt resource value: 0x7f0a001e
			public const int app_name = 2131361822;
			
			// aapt resource value: 0x7f0a007a
			public const int appbar_scrolling_view_behavior = 2131361914;
			
			// aapt resource value: 0x7f0a00c0
			public const int background_downloading = 2131361984;
			
			// aapt resource value: 0x7f0a007b
			public const int bottom_sheet_behavior = 2131361915;
			
			// aapt resource value: 0x7f0a007c
			public const int character_counter_content_description = 2131361916;
			
			// aapt resource value: 0x7f0a007d
			public const int character_counter_pattern = 2131361917;
			
			// aapt resource value: 0x7f0a00c1
			public const int click_hint = 2131361985;
			
			// aapt resource value: 0x7f0a00c2
			public const int continue_downloading = 2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int dialog_new = 2131361987;
			
			// aapt resource value: 0x7f0a00c4
			public const int dialog_new_size = 2131361988;
			
			// aapt resource value: 0x7f0a00c5
			public const int download_completed = 2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int download_error = 2131361990;
			
			// aapt resource value: 0x7f0a007e
			public const int fab_transformation_scrim_behavior = 2131361918;
			
			// aapt resource value: 0x7f0a007f
			public const int fab_transformation_sheet_behavior = 2131361919;
			
			// aapt resource value: 0x7f0a008b
			public const int hello = 2131361931;
			
			// aapt resource value: 0x7f0a0080
			public const int hide_bottom_view_on_scroll_behavior = 2131361920;
			
			// aapt resource value: 0x7f0a001f
			public const int hms_abort = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int hms_abort_message = 2131361824;
			
			// aapt resource value: 0x7f0a0037
			public const int hms_base_google = 2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int hms_base_vmall = 2131361848;
			
			// aapt resource value: 0x7f0a0021
			public const int hms_bindfaildlg_message = 2131361825;
			
			// aapt resource value: 0x7f0a0039
			public const int hms_bindfaildlg_title = 2131361849;
			
			// aapt resource value: 0x7f0a0022
			public const int hms_cancel = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public const int hms_check_failure = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int hms_check_no_update = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int hms_checking = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int hms_confirm = 2131361830;
			
			// aapt resource value: 0x7f0a0027
			public const int hms_download_failure = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int hms_download_no_space = 2131361832;
			
			// aapt resource value: 0x7f0a0029
			public const int hms_download_retry = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int hms_downloading = 2131361834;
			
			// aapt resource value: 0x7f0a002b
			public const int hms_downloading_loading = 2131361835;
			
			// aapt resource value: 0x7f0a002c
			public const int hms_downloading_new = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int hms_gamebox_name = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int hms_install = 2131361838;
			
			// aapt resource value: 0x7f0a002f
			public const int hms_install_message = 2131361839;
			
			// aapt resource value: 0x7f0a0019
			public const int hms_push_channel = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int hms_push_google = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int hms_push_vmall = 2131361819;
			
			// aapt resource value: 0x7f0a0030
			public const int hms_retry = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int hms_update = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int hms_update_continue = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int hms_update_message = 2131361843;
			
			// aapt resource value: 0x7f0a0034
			public const int hms_update_message_new = 2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int hms_update_nettype = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int hms_update_title = 2131361846;
			
		// aapt resource value: 0x7f0a00a4
		public const int jg_channel_name_p_default = 2131361956;
		
		// aapt resource value: 0x7f0a00a5
		public const int jg_channel_name_p_high = 2131361957;
		
		// aapt resource value: 0x7f0a00a6
		public const int jg_channel_name_p_low = 2131361958;
		
		// aapt resource value: 0x7f0a00a7
		public const int jg_channel_name_p_min = 2131361959;
			
			// aapt resource value: 0x7f0a00c7
			public const int latest_version = 2131361991;
			
			// aapt resource value: 0x7f0a008d
			public const int leak_canary_analysis_failed = 2131361933;
			
			// aapt resource value: 0x7f0a008e
			public const int leak_canary_class_has_leaked = 2131361934;
			
			// aapt resource value: 0x7f0a008f
			public const int leak_canary_could_not_save_text = 2131361935;
			
			// aapt resource value: 0x7f0a0090
			public const int leak_canary_could_not_save_title = 2131361936;
			
			// aapt resource value: 0x7f0a0091
			public const int leak_canary_delete = 2131361937;
			
			// aapt resource value: 0x7f0a0092
			public const int leak_canary_delete_all = 2131361938;
			
			// aapt resource value: 0x7f0a0093
			public const int leak_canary_delete_all_leaks_title = 2131361939;
			
			// aapt resource value: 0x7f0a0094
			public const int leak_canary_display_activity_label = 2131361940;
			
			// aapt resource value: 0x7f0a0095
			public const int leak_canary_excluded_row = 2131361941;
			
			// aapt resource value: 0x7f0a0096
			public const int leak_canary_failure_report = 2131361942;
			
			// aapt resource value: 0x7f0a0097
			public const int leak_canary_leak_excluded = 2131361943;
			
			// aapt resource value: 0x7f0a0098
			public const int leak_canary_leak_list_title = 2131361944;
			
			// aapt resource value: 0x7f0a0099
			public const int leak_canary_no_leak_text = 2131361945;
			
			// aapt resource value: 0x7f0a009a
			public const int leak_canary_no_leak_title = 2131361946;
			
			// aapt resource value: 0x7f0a009b
			public const int leak_canary_notification_message = 2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int leak_canary_permission_not_granted = 2131361948;
			
			// aapt resource value: 0x7f0a009d
			public const int leak_canary_permission_notification_text = 2131361949;
			
			// aapt resource value: 0x7f0a009e
			public const int leak_canary_permission_notification_title = 2131361950;
			
			// aapt resource value: 0x7f0a009f
			public const int leak_canary_share_heap_dump = 2131361951;
			
			// aapt resource value: 0x7f0a00a0
			public const int leak_canary_share_leak = 2131361952;
			
			// aapt resource value: 0x7f0a00a1
			public const int leak_canary_share_with = 2131361953;
			
			// aapt resource value: 0x7f0a00a2
			public const int leak_canary_storage_permission_activity_label = 2131361954;
			
			// aapt resource value: 0x7f0a00a3
			public const int leak_canary_toast_heap_dump = 2131361955;
			
			// aapt resource value: 0x7f0a0000
			public const int library_name = 2131361792;
			
			// aapt resource value: 0x7f0a003a
			public const int mr_button_content_description = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int mr_cast_button_connected = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int mr_cast_button_connecting = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int mr_cast_button_disconnected = 2131361853;
			
			// aapt resource value: 0x7f0a004f
			public const int mr_cast_dialog_title_view_placeholder = 2131361871;
			
			// aapt resource value: 0x7f0a003e
			public const int mr_chooser_searching = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int mr_chooser_title = 2131361855;
			
			// aapt resource value: 0x7f0a0040
			public const int mr_controller_album_art = 2131361856;
			
			// aapt resource value: 0x7f0a0041
			public const int mr_controller_casting_screen = 2131361857;
			
			// aapt resource value: 0x7f0a0042
			public const int mr_controller_close_description = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int mr_controller_collapse_group = 2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int mr_controller_disconnect = 2131361860;
			
			// aapt resource value: 0x7f0a0045
			public const int mr_controller_expand_group = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int mr_controller_no_info_available = 2131361862;
			
			// aapt resource value: 0x7f0a0047
			public const int mr_controller_no_media_selected = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int mr_controller_pause = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int mr_controller_play = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int mr_controller_stop = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int mr_controller_stop_casting = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int mr_controller_volume_slider = 2131361868;
			
			// aapt resource value: 0x7f0a0050
			public const int mr_dialog_device_header = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int mr_dialog_route_header = 2131361873;
			
			// aapt resource value: 0x7f0a004d
			public const int mr_system_route_name = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int mr_user_route_category_name = 2131361870;
			
			// aapt resource value: 0x7f0a0081
			public const int mtrl_chip_close_icon_content_description = 2131361921;
			
			// aapt resource value: 0x7f0a0082
			public const int password_toggle_content_description = 2131361922;
			
			// aapt resource value: 0x7f0a0083
			public const int path_password_eye = 2131361923;
			
			// aapt resource value: 0x7f0a0084
			public const int path_password_eye_mask_strike_through = 2131361924;
			
			// aapt resource value: 0x7f0a0085
			public const int path_password_eye_mask_visible = 2131361925;
			
			// aapt resource value: 0x7f0a0086
			public const int path_password_strike_through = 2131361926;
			
			// aapt resource value: 0x7f0a001c
			public const int push_cat_body = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int push_cat_head = 2131361821;
			
			// aapt resource value: 0x7f0a006d
			public const int search_menu_title = 2131361901;
			
			// aapt resource value: 0x7f0a00c8
			public const int start_download = 2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int start_download_hint = 2131361993;
			
			// aapt resource value: 0x7f0a00ca
			public const int start_downloading = 2131361994;
			
			// aapt resource value: 0x7f0a0087
			public const int status_bar_notification_info_overflow = 2131361927;
			
			// aapt resource value: 0x7f0a00a8
			public const int strNetworkTipsCancelBtn = 2131361960;
			
			// aapt resource value: 0x7f0a00a9
			public const int strNetworkTipsConfirmBtn = 2131361961;
			
			// aapt resource value: 0x7f0a00aa
			public const int strNetworkTipsMessage = 2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int strNetworkTipsTitle = 2131361963;
			
			// aapt resource value: 0x7f0a00ac
			public const int strNotificationClickToContinue = 2131361964;
			
			// aapt resource value: 0x7f0a00ad
			public const int strNotificationClickToInstall = 2131361965;
			
			// aapt resource value: 0x7f0a00ae
			public const int strNotificationClickToRetry = 2131361966;
			
			// aapt resource value: 0x7f0a00af
			public const int strNotificationClickToView = 2131361967;
			
			// aapt resource value: 0x7f0a00b0
			public const int strNotificationDownloadError = 2131361968;
			
			// aapt resource value: 0x7f0a00b1
			public const int strNotificationDownloadSucc = 2131361969;
			
			// aapt resource value: 0x7f0a00b2
			public const int strNotificationDownloading = 2131361970;
			
			// aapt resource value: 0x7f0a00b3
			public const int strNotificationHaveNewVersion = 2131361971;
			
			// aapt resource value: 0x7f0a00b4
			public const int strToastCheckUpgradeError = 2131361972;
			
			// aapt resource value: 0x7f0a00b5
			public const int strToastCheckingUpgrade = 2131361973;
			
			// aapt resource value: 0x7f0a00b6
			public const int strToastYourAreTheLatestVersion = 2131361974;
			
			// aapt resource value: 0x7f0a00b7
			public const int strUpgradeDialogCancelBtn = 2131361975;
			
			// aapt resource value: 0x7f0a00b8
			public const int strUpgradeDialogContinueBtn = 2131361976;
			
			// aapt resource value: 0x7f0a00b9
			public const int strUpgradeDialogFeatureLabel = 2131361977;
			
			// aapt resource value: 0x7f0a00ba
			public const int strUpgradeDialogFileSizeLabel = 2131361978;
			
			// aapt resource value: 0x7f0a00bb
			public const int strUpgradeDialogInstallBtn = 2131361979;
			
			// aapt resource value: 0x7f0a00bc
			public const int strUpgradeDialogRetryBtn = 2131361980;
			
			// aapt resource value: 0x7f0a00bd
			public const int strUpgradeDialogUpdateTimeLabel = 2131361981;
			
			// aapt resource value: 0x7f0a00be
			public const int strUpgradeDialogUpgradeBtn = 2131361982;
			
			// aapt resource value: 0x7f0a00bf
			public const int strUpgradeDialogVersionLabel = 2131361983;
			
			// aapt resource value: 0x7f0a008c
			public const int system_default_channel = 2131361932;
			
			// aapt resource value: 0x7f0a00cb
			public const int update = 2131361995;
			
			// aapt resource value: 0x7f0a0001
			public const int upsdk_app_dl_installing = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int upsdk_app_download_info_new = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int upsdk_app_size = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int upsdk_app_version = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int upsdk_cancel = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int upsdk_checking_update_prompt = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int upsdk_choice_update = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int upsdk_connect_server_fail_prompt_toast = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int upsdk_detail = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int upsdk_getting_message_fail_prompt_toast = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int upsdk_install = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int upsdk_no_available_network_prompt_toast = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int upsdk_ota_app_name = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int upsdk_ota_cancel = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int upsdk_ota_force_cancel_new = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int upsdk_ota_notify_updatebtn = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int upsdk_ota_title = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int upsdk_storage_utils = 2131361810;
			
			// aapt resource value: 0x7f0a0018
			public const int upsdk_store_url = 2131361816;
			
			// aapt resource value: 0x7f0a0013
			public const int upsdk_third_app_dl_cancel_download_prompt_ex = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int upsdk_third_app_dl_install_failed = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int upsdk_third_app_dl_sure_cancel_download = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int upsdk_update_check_no_new_version = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int upsdk_updating = 2131361815;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
