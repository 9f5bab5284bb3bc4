public enum ChengjiuType
{
	dayType = 1,
	historyType = 2
}
