/*
 * Name and image URL pair for one banner entry.
 */
namespace SleepInterventionSystem.Models
{
    public class Banner
    {
        public string Name { get; set; }
        public string ImageUrl { get; set; }
    }
}
