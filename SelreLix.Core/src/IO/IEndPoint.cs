/*
 * Endpoint with settable Title and Name and an IsEquals comparison with another endpoint.
 */
namespace SelreLix.Core.IO {
	public interface IEndPoint {

		string Title { get; set; }

		string Name { get; set; }

		bool IsEquals(IEndPoint endPoint);
	}
}
