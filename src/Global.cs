using UnityEngine;

[System.Serializable]
public class Global
{
    public int id;
    public string username;
    public int globalScore;
    public float timeFinish;
    public float timePlayed;
    public int level;

	/// <summary>
	/// This hides object.ToString rather than overriding it, so only callers typed as Global reach
	/// this version.
	/// </summary>
	public string ToString() {
		return " username: " + this.username
             + " level: " + this.level;
    }// ToString

}
