/// <summary>
/// Plain data holder for a player's hp, thump, kickjump, kickroll and score, each an int read and
/// written only through its own get and set pair, with no checks on the values.
/// </summary>
public class Player
{
	private int hp;
	private int thump;
	private int kickjump;
	private int kickroll;
	private int score;
	
	public Player()
	{
	}
	
	public void setHp(int x)
	{
		this.hp = x;
	}
	public int getHp()
	{
		return this.hp;
	}
	
	public void setThump(int x)
	{
		this.thump = x;
	}
	public int getThump()
	{
		return this.thump;
	}
	
	public void setKickjump(int x)
	{
		this.kickjump = x;
	}
	public int getKickjump()
	{
		return this.kickjump;
	}
	
	public void setKickroll(int x)
	{
		this.kickroll = x;
	}
	public int getKickroll()
	{
		return this.kickroll;
	}
	
	public void setScore(int x)
	{
		this.score = x;
	}
	public int getScore()
	{
		return this.score;
	}
}
