/*
 * An empty component: attaching it adds no behaviour.
 */
using UnityEngine;

public class platform : MonoBehaviour
{
    
}
