/// <summary>
/// Builds a page of five star sliders on which the player rates the desired partner. Each rating is
/// saved under a GA_ preference key.
/// </summary>
[System.Serializable]
public class MatchMakingPage_Page4 : MatchMakingPage_Sliders
{
	public MatchMakingPage_Page4( string textureName)
	{
		Init( textureName);
		// The layout matches the player's rating pages: five choices, rows at y 193 to 342 in
		// standard layout and 148 to 448 in high-res.
		Add( new Slider( "specific/textures/match_making/Star", "GA_Naughty", 120, 193, 81, 148, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "GA_Funny", 120, 230, 81, 223, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "GA_HealthConscious", 120, 267, 81, 298, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "GA_Affectionate", 120, 304, 81, 373, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "GA_Responsible", 120, 342, 81, 448, 5, 0, 6));
	}
}
