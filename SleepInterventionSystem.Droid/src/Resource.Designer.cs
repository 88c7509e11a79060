#pragma warning disable 1591

namespace SleepInterventionSystem.Droid {
    
    
    public partial class Resource {
        
        public Resource() {
        }
        
        public class Animation {
            
            public const int abc_fade_in = 2131034112;
            
            public const int abc_fade_out = 2131034113;
            
            public const int abc_grow_fade_in_from_bottom = 2131034114;
            
            public const int abc_popup_enter = 2131034115;
            
            public const int abc_popup_exit = 2131034116;
            
            public const int abc_shrink_fade_out_from_bottom = 2131034117;
            
            public const int abc_slide_in_bottom = 2131034118;
            
            public const int abc_slide_in_top = 2131034119;
            
            public const int abc_slide_out_bottom = 2131034120;
            
            public const int abc_slide_out_top = 2131034121;
            
            public const int abc_tooltip_enter = 2131034122;
            
            public const int abc_tooltip_exit = 2131034123;
            
            public const int bottom_to_top = 2131034124;
            
            public const int btn_checkbox_indeterminate_to_checked_box_inner_merged_animation = 2131034125;
            
            public const int btn_checkbox_indeterminate_to_checked_box_outer_merged_animation = 2131034126;
            
            public const int btn_checkbox_indeterminate_to_checked_icon_null_animation = 2131034127;
            
            public const int btn_checkbox_to_checked_box_inner_merged_animation = 2131034128;
            
            public const int btn_checkbox_to_checked_box_outer_merged_animation = 2131034129;
            
            public const int btn_checkbox_to_checked_icon_null_animation = 2131034130;
            
            public const int btn_checkbox_to_indeterminate_from_checked_box_inner_merged_animation = 2131034131;
            
            public const int btn_checkbox_to_indeterminate_from_checked_icon_null_animation = 2131034132;
            
            public const int btn_checkbox_to_indeterminate_from_unchecked_box_inner_merged_animation = 2131034133;
            
            public const int btn_checkbox_to_indeterminate_from_unchecked_box_outer_merged_animation = 2131034134;
            
            public const int btn_checkbox_to_indeterminate_from_unchecked_icon_null_animation = 2131034135;
            
            public const int btn_checkbox_to_unchecked_box_inner_merged_animation = 2131034136;
            
            public const int btn_checkbox_to_unchecked_check_path_merged_animation = 2131034137;
            
            public const int btn_checkbox_to_unchecked_from_indeterminate_box_inner_merged_animation = 2131034138;
            
            public const int btn_checkbox_to_unchecked_from_indeterminate_check_path_merged_animation = 2131034139;
            
            public const int btn_checkbox_to_unchecked_from_indeterminate_icon_null_animation = 2131034140;
            
            public const int btn_checkbox_to_unchecked_icon_null_animation = 2131034141;
            
            public const int design_bottom_sheet_slide_in = 2131034142;
            
            public const int design_bottom_sheet_slide_out = 2131034143;
            
            public const int design_snackbar_in = 2131034144;
            
            public const int design_snackbar_out = 2131034145;
            
            public const int EnterFromLeft = 2131034146;
            
            public const int EnterFromRight = 2131034147;
            
            public const int ExitToLeft = 2131034148;
            
            public const int ExitToRight = 2131034149;
            
            static Animation() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Animation() {
            }
        }
        
        public class Animator {
            
            public const int design_appbar_state_list_animator = 2131099648;
            
            public const int design_fab_hide_motion_spec = 2131099649;
            
            public const int design_fab_show_motion_spec = 2131099650;
            
            public const int mtrl_btn_state_list_anim = 2131099651;
            
            public const int mtrl_btn_unelevated_state_list_anim = 2131099652;
            
            public const int mtrl_chip_state_list_anim = 2131099653;
            
            public const int mtrl_fab_hide_motion_spec = 2131099654;
            
            public const int mtrl_fab_show_motion_spec = 2131099655;
            
            public const int mtrl_fab_transformation_sheet_collapse_spec = 2131099656;
            
            public const int mtrl_fab_transformation_sheet_expand_spec = 2131099657;
            
            static Animator() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Animator() {
            }
        }
    }
}
#pragma warning restore 1591
