/*
 * Attaches a ConfigLineProcessor before the base Start runs, because the base hands every parsed
 * line to Processor.
 */
using UnityEngine;

[System.Serializable()]
public class ConfigFileParser : FileParser
{
	public override void Start ()
	{
		gameObject.AddComponent<ConfigLineProcessor>();
		Processor = (ConfigLineProcessor)gameObject.GetComponent(typeof(ConfigLineProcessor));
		base.Start ();
	}
}
