/*
 * Sets up a single lingerie-wearing character driven by a GirlMotorSystem. Start initialises the
 * camera, UI, environment, voice and music systems, Update steps them each frame, and OnDisable
 * shuts them down.
 */
using UnityEngine;

[System.Serializable]
public class PickupMinigameController : MonoBehaviour
{
	private GirlMotorSystem m_GirlMotorSystem;
	private Character m_Character;
	public PickupMinigameController()
	{
	}

	public virtual void GameController()
	{
		UITasks.Reset();
		GameTasks.Reset();
	}

	public virtual void Start()
	{
		// Create a character to place in the level
		m_GirlMotorSystem = new GirlMotorSystem();
		m_Character = new Character( new CharacterAttributes(), MotorTasks.UseLingerie);
		// The motor system is given the character here, before any Update runs it.
		m_GirlMotorSystem.SetCharacter( m_Character);

		// The camera is positioned before FreeCamera is initialised with the main camera.
		PositionCamera.DoPosition();

		UISystem.Initialise();
		FreeCamera.Initialise( Camera.main);
		Environment.Initialise();
		VOPlayer.Initialise();
		MusicJukebox.Initialise();
	}

	public virtual void OnDisable()
	{
		Environment.Shutdown();
		UISystem.Shutdown();

		// The character is shut down after the environment and UI, and its reference is then
		// cleared.
		m_Character.Shutdown();
		m_Character = null;
		MusicJukebox.Shutdown();
	}

	public virtual void Update()
	{
		// The character updates before touch input, game logic and the motor system on each frame.
		m_Character.Update();


		TouchDetector.DoUpdate();
		GameLogicController.Instance().Update();
		m_GirlMotorSystem.Update();

		UISystem.Update();
		MusicJukebox.Update();
	}

	public virtual void LateUpdate()
	{
		// Head tracking runs in LateUpdate, after all of the frame's Update calls.
		HeadTracking.DoUpdate();
	}

	public virtual void OnGUI()
	{
		GameLogicController.Instance().OnGUI();
		HudSystem.DoGUI();

		FPSCount.DoGUI();
		OnScreenDebug.DoGUI();
	}

}
