/// <summary>
/// Builds the player's physical traits page: three double-arrow sliders saved under PA_ keys.
/// </summary>
[System.Serializable]
public class MatchMakingPage_Page3 : MatchMakingPage_Sliders
{
	public MatchMakingPage_Page3( string textureName)
	{
		Init( textureName);
		// There are four choices per row. In high-res the x offset is -140, so the row starts left
		// of the layout origin.
		Add( new Slider( "specific/textures/match_making/DoubleArrow", "PA_HairColour",  1, 202, -140, 167, 4, 0, 4));
		Add( new Slider( "specific/textures/match_making/DoubleArrow", "PA_Build", 1, 270, -140, 303, 4, 0, 4));
		Add( new Slider( "specific/textures/match_making/DoubleArrow", "PA_Appearance", 1, 337, -140, 435, 4, 0, 4));
	}
}
