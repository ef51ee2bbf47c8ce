
/// <summary>
/// A cell of the board, i along y and j along x.
/// </summary>
public class Index {
	public int							i;
	public int							j;
}
