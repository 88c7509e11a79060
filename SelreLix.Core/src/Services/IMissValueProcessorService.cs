/*
 * Service with a data size and Bottom and Top bounds that maps a double through GetＭissValue.
 */
namespace SelreLix.Core.Services {
	
	public interface IMissValueProcessorService {
		int DataSize { get; set; }

		double Bottom { get; set; }

		double Top { get; set; }
		
		double GetＭissValue(double value);
	}
}
