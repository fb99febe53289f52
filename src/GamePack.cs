/*
 * Holds game-wide tuning values as an asset: a loading object, an area distance, fall speed, point
 * score and three difficulty values.
 */
using UnityEngine;

public class GamePack : ScriptableObject
{
    public GameObject Loading;
	public float AreaDistance;                   
    public float StarFallSpeed;             
    public float PointScore;
	public float EasyLevel;                 
	public float NormalLevel;               
	public float HardLevel;                 
}
