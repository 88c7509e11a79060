// Missing half of the partial ReportHandlerBase (not the SDK itself): the IReportSource member, which binds
// the same Java method zzgetCd2 as BuildPayload.
namespace Com.Galvorio.Hianalytics.Bridge
{
	public abstract partial class ReportHandlerBase {
		global::Org.Json.JSONObject IReportSource.GetReportData ()
		{
			return BuildPayload ();
		}
	}
}
