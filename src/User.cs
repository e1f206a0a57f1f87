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
	/// This hides object.ToString instead of overriding it, and the returned text includes the
	/// password field.
	/// </summary>
	public string ToString() {
		return " username: " + this.username
             + " name: " + this.name
             + " pass: " + this.password
             + " level: " + this.level
             + " email: " + this.email
             + " id: " + this.id;
    }// ToString

}
