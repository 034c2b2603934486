/// <summary>
/// Builds the partner's physical traits page: three double-arrow sliders saved under GTA_ keys.
/// </summary>
[System.Serializable]
public class MatchMakingPage_Page6 : MatchMakingPage_Sliders
{
	public MatchMakingPage_Page6( string textureName)
	{
		Init( textureName);
		// This uses the same four-choice rows and high-res offsets as the player's physical page.
		Add( new Slider( "specific/textures/match_making/DoubleArrow", "GTA_HairColour",  1, 202, -140, 167, 4, 0, 4));
		Add( new Slider( "specific/textures/match_making/DoubleArrow", "GTA_Complexion", 1, 270, -140, 303, 4, 0, 4));
		Add( new Slider( "specific/textures/match_making/DoubleArrow", "GTA_PersonalityType", 1, 337, -140, 435, 4, 0, 4));
	}
}
