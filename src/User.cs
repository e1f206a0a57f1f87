using UnityEngine;

[System.Serializable]
public class User
{
    public int id;
    public string name;
    public string username;
    public string country;
    public string email;    
    public string password;
    public int level;

	/// <summary>
	/// Overrides object.ToString, so the summary shows wherever a User is logged or formatted. The
	/// password is left out of it.
	/// </summary>
	public override string ToString() {
		return " username: " + this.username
             + " name: " + this.name
             + " level: " + this.level
             + " email: " + this.email
             + " id: " + this.id;
    }// ToString

}
