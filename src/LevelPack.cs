/*
 * Asset holding the ordered list of levels that level selection steps through by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelPack : ScriptableObject
{

    public List<Level> Levels = new List<Level>();

}
