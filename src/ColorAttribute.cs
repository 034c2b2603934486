/*
 * Component whose only content is one public Color field.
 */
using System;
using UnityEngine;

[Serializable]
public class ColorAttribute : MonoBehaviour
{
public Color color;

public virtual void Main ()
{
}
}
