/// <summary>
/// Achievement ID strings that the achievement components pass to Social.ReportProgress once their
/// count or gem thresholds are met, each at full progress.
/// </summary>
public static class GPSids  {
	public const string achievement_antiwhat = "YOUR_ACHIEVEMENT_ID_ANTIWHAT";
	public const string achievement_gnome_king = "YOUR_ACHIEVEMENT_ID_GNOME_KING";
	public const string achievement_billionaire = "YOUR_ACHIEVEMENT_ID_BILLIONAIRE";
	public const string achievement_trillionaire = "YOUR_ACHIEVEMENT_ID_TRILLIONAIRE";
	public const string achievement_aaaaaaaaanti = "YOUR_ACHIEVEMENT_ID_AAAAAAAAANTI";
	public const string achievement_braaaains = "YOUR_ACHIEVEMENT_ID_BRAAAAINS";
	public const string achievement_snow_white = "YOUR_ACHIEVEMENT_ID_SNOW_WHITE";
}
