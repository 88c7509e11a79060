// Missing half of the partial ReportHandler (not the SDK itself): the IReportSource member, which binds the
// same Java method zzgetCd2 as BuildPayload.
namespace Com.Galvorio.Hianalytics.Bridge
{
	public partial class ReportHandler {
		global::Org.Json.JSONObject IReportSource.GetReportData ()
		{
			return BuildPayload ();
		}
	}
}
