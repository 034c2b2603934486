/*
 * A MonoBehaviour with an empty Main; it registers no controls or modes.
 */
using System;
using UnityEngine;

[Serializable]
    public class UIPage_CharacterInfo : MonoBehaviour
    {
        public virtual void Main()
        {
        }
    }
