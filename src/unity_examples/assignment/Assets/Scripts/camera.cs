/*
 * Each frame the camera takes the player's x and y, with z fixed at -23.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    [SerializeField]
    private Transform player;
    void Update()
    {
        this.transform.position = new Vector3(player.position.x, player.position.y, -23f);
    }
}
