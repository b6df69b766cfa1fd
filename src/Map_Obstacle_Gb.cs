/*
 * Marks a scene object with an integer ID and holds nothing else.
 */
using UnityEngine;

public class Map_Obstacle_Gb : MonoBehaviour
{

    public int ID;
}
