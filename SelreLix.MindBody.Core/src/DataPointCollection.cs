using System.Collections.ObjectModel;

namespace SelreLix.MindBody.Core
{
    /// <summary>
    /// A series of data points, in the order they were added.
    /// </summary>
    public class DataPointCollection : ObservableCollection<DataPoint>
    {
    }
}
