/// <summary>
/// Builds a page of five star sliders on which the player rates their own personality. Each rating
/// is saved under a PA_ preference key.
/// </summary>
[System.Serializable]
public class MatchMakingPage_Page1 : MatchMakingPage_Sliders
{
	public MatchMakingPage_Page1( string textureName)
	{
		Init( textureName);
		// Each row has five choices, with padding 0 in the standard layout and 6 in the high-res
		// one. Rows sit about 37 pixels apart in standard layout and 75 apart in high-res (148,
		// 223, 298 and so on).
		Add( new Slider( "specific/textures/match_making/Star", "PA_Mischievous", 120, 193, 81, 148, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "PA_Humorous", 120, 230, 81, 223, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "PA_HealthConscious", 120, 267, 81, 298, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "PA_Sensitive", 120, 304, 81, 373, 5, 0, 6));
		Add( new Slider( "specific/textures/match_making/Star", "PA_Attentive", 120, 342, 81, 448, 5, 0, 6));
	}
}
