/// <summary>The server's entry points for pvp messages; the name, in lower case, is the path.</summary>
public enum HttpBaseCmd
{
	Cmd,
}
