/// <summary>
/// The PlayerPrefs keys of the save. The count keys take the cat or legend id appended.
/// </summary>
public class SaveData
{
	public static string fukituGaugeKey = "fukituGauge";
	public static string hanNekoGetCountKey = "hanNekoGetCount";
	public static string toshidenGetCountKey = "toshidenGetCount";
	public static string firstAlbumKey = "firstAlbum";
	public static string firstTansakuKey = "firstTansaku";
	public static string albumCheckKey = "albumCheck";
}
