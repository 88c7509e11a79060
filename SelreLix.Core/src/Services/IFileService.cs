namespace SelreLix.Core.Services
{
    /// <summary>
    /// A separate type from SelreLix.Core.IO.File.IFileService, although it has the same name.
    /// </summary>
    public interface IFileService
    {
        string PublicAppDataDirectory { get; }
    }
}
