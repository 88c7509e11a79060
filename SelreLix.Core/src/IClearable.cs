namespace SelreLix.Core
{
	/// <summary>
	/// 可以清理的详细信息的接口
	/// </summary>
	public interface IClearable
	{
		/// <summary>
		/// Resets the object's held details.
		/// </summary>
		void Clear();
	}
}
