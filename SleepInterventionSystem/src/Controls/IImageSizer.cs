/*
 * Contract that asynchronously returns the pixel Size for a given image file name.
 */
using System.Threading.Tasks;
using System.Drawing;

namespace SleepInterventionSystem.Controls
{
    public interface IImageSizer
    {
        Task<Size> GetSizeForImage(string fileName);
    }
}
