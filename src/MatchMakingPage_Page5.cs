/// <summary>
/// Builds the second partner-rating page: five star sliders saved under GA_ keys.
/// </summary>
[System.Serializable]
public class MatchMakingPage_Page5 : MatchMakingPage_Sliders
{
	public MatchMakingPage_Page5( string textureName)
	{
		Init( textureName);
		// Positions and padding are identical to page four, so only the attribute keys differ.
		Add( new Slider( "specific/textures/match_making/Star", "GA_Smart", 120, 193, 81, 148, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "GA_Caring", 120, 230, 81, 223, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "GA_Affluent", 120, 267, 81, 298, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "GA_Feminine", 120, 304, 81, 373, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "GA_Sexy", 120, 342, 81, 448, 5, 0, 6));
	}
}
