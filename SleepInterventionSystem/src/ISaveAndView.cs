/*
 * Contract to save a MemoryStream under a file name and content type, then view it.
 */
namespace SleepInterventionSystem
{
    public interface ISaveAndView
    {
        void SaveAndView(string filename, string contentType, System.IO.MemoryStream stream);
    }
}
