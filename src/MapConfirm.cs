/// <summary>
/// One map and branch, and whether it has been looked at during a toshiden.
/// </summary>
public class MapConfirm
{
	public int MapId { get; set; }
	public int MapBranchId { get; set; }
	public bool IsConfirm { get; set; }
}
