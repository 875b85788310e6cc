namespace Zalrilia.Diagnostics
{
	/// <summary>
	/// 日志条目类型
	/// </summary>
	public enum EntryType
	{
		Information,
		ACTION,
		Warning,
		ERROR
	}
}
