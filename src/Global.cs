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
	/// Overrides object.ToString, so the summary shows wherever a Global is logged or formatted.
	/// </summary>
	public override string ToString() {
		return " username: " + this.username
             + " level: " + this.level;
    }// ToString

}
