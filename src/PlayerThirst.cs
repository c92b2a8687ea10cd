/*
 * Holds only a public desert flag and no behaviour of its own.
 */
using UnityEngine;

public class PlayerThirst : MonoBehaviour
{
    public bool desert;
}
