using UnityEngine;

/// <summary>
/// Name Entry page that handles drawing of a GUI TextField and setting the player's name accordingly
/// </summary>
[System.Serializable]
public class MatchMakingPage_NameEntry : MatchMakingPageBase
{
	public MatchMakingPage_NameEntry( string textureName)
	{
		Init( textureName);
		// A name left empty from earlier defaults to "Player", so Next is enabled on entry.
		if( PlayerAttributes.GetFirstName() == string.Empty || PlayerAttributes.GetFirstName().Length == 0)
			PlayerAttributes.SetFirstName( "Player");
	}
	
	public override void OnGUI()
	{
		base.OnGUI();
        Rect textFieldBg;
		if (!Build.UseHighResHUD())
			textFieldBg = new RelRect(105, 130, 110, 30).GetRect();
		else
			textFieldBg = new RelRect(75, 40, 170, 30).GetRect();
		
		textFieldBg = Build.UIRescaleRect( textFieldBg);
		// The text field caps input at 15 characters and writes every frame straight into the
		// player's name.
		PlayerAttributes.SetFirstName( GUI.TextField( textFieldBg, PlayerAttributes.GetFirstName(), 15));
	}
}
