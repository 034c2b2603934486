/// <summary>
/// Builds the second page of player self-ratings: five star sliders saved under PA_ keys, with
/// positions matching page one.
/// </summary>
[System.Serializable]
public class MatchMakingPage_Page2 : MatchMakingPage_Sliders
{
	public MatchMakingPage_Page2( string textureName)
	{
		Init( textureName);
		// These use the same five-choice layout as page one, so the rows line up with the
		// background art in both resolutions.
		Add( new Slider( "specific/textures/match_making/Star", "PA_Intelligence", 120, 193, 81, 148, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "PA_Masculine", 120, 230, 81, 223, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "PA_Wealth", 120, 267, 81, 298, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "PA_Caring", 120, 304, 81, 373, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "PA_Strong", 120, 342, 81, 448, 5, 0, 6));
	}
}
