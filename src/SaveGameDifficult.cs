/*
 * Serializable snapshot of the game difficulty, defaulting to EASY, converted to and from a
 * GameDifficult object.
 */
using System;

[Serializable]
public class SaveGameDifficult
{
	private Difficult difficult;

	public SaveGameDifficult()
	{
		this.difficult = Difficult.EASY;
	}

    public SaveGameDifficult(GameDifficult dif)
    {
		this.difficult = dif.difficult;
	}

	public GameDifficult GetGameDifficult()
    {
		return new GameDifficult
		{
			difficult = this.difficult
		};
	}
}
