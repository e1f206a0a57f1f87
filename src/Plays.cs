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
	/// This hides object.ToString instead of overriding it, so it only runs when called through a
	/// Plays reference.
	/// </summary>
	public string ToString() {
		return " username: " + this.username
             + " level: " + this.level;
    }// ToString
}
