/*
 * Serializable editor data pairing a puppy with two ability sprites and icon colours.
 */
using System;
using UnityEngine;

namespace Briteto
{
  [Serializable]
  public class PuppyAbilityData
  {
    public PawPatrolPuppy myPuppy;

    public Sprite ability1;
    public Sprite ability2;
    
    public Color iconColor;
    public Color backgroundColor;
  }
}
