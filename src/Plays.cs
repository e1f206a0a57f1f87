using UnityEngine;

[System.Serializable]
public class Plays
{
    public int id;
    public string username;
    public int score;
    public int attempts;
    public float timeToSolve;
    public int level;

	/// <summary>
	/// Overrides object.ToString, so the summary shows wherever a Plays is logged or formatted.
	/// </summary>
	public override string ToString() {
		return " username: " + this.username
             + " level: " + this.level;
    }// ToString
}
