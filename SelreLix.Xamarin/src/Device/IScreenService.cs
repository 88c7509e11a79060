namespace SelreLix.Xamarin.Device
{
    /// <summary>
    /// Screen metrics and the design-width scale the pages lay out with: PX gives scaled lengths,
    /// M scaled margins and FONT font sizes, all indexed by the design value as text.
    /// </summary>
    public interface IScreenService
    {
        /// <summary>
        /// 화면밀도
        /// </summary>
        float Density { get; }

        /// <summary>
        /// 스크린너비[픽셀]
        /// </summary>
        double ScreenWidth { get; }

        /// <summary>
        /// 스크린높이[픽셀]
        /// </summary>
        double ScreenHeight { get; }

        /// <summary>
        /// 축척
        /// </summary>
        double Scale { get; }

        /// <summary>
        /// 픽셀정보
        /// </summary>
        PIXEL PX { get; }

        /// <summary>
        /// 폰트정보
        /// </summary>
        FONT FONT { get; }

        /// <summary>
        /// 마진정보
        /// </summary>
        MARGIN M { get; }

        /// <summary>
        /// 디자인 시 사용한 기본 화면 폭
        /// </summary>
        double DesignWidth { get; set; }

        /// <summary>
        /// 순수 픽셀 값으로 환산
        /// </summary>
        int DipToPixel(double dip);

        /// <summary>
        /// 해상도 밀도를 반영한 픽셀 값으로 환산
        /// </summary>
        int PixelToDip(double pixel);
    }
}
