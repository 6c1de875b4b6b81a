/// <summary>
/// Per-player record of coins, AI flag, name, alive state and points accumulated so far.
/// </summary>
public struct playerInfo
{
	public int coins;
	public bool isAI;
	public string name;
	public bool isAlive;
	public int pointsSoFar;
};
