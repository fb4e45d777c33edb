/// <summary>
/// Lists the seven upgrade item keys and a shared flag starting true.
/// </summary>
public static class RamData
{
	public static readonly string[] UPGRADEITEMS = { "engine", "suspension", "tire", "4wd", "fuel", "rotation", "downforce" };
	public static bool bonus4Rate = true;
}
