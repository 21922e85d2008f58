/*
 * Makes five inactive copies of the ammo prefab and hands out the first inactive one, or null when
 * all five are active. The first instance to wake is stored as a static access point.
 */
using System.Collections.Generic;
using UnityEngine;

public class objectPooling : MonoBehaviour
{
  public static objectPooling instance;

  [SerializeField]
  private GameObject ammo;
  private List<GameObject> ammos = new List<GameObject>();
  private int n_ammos = 5;

  /// <summary>
  /// Awake runs before any Start, so the instance is set before other scripts reach it.
  /// </summary>
  private void Awake()
  {
    if (instance == null)
    {
      instance = this;
    }
  }

  private void Start()
  {
    for (int i = 0; i < n_ammos; i++)
    {
      GameObject obj = Instantiate(ammo);
      obj.SetActive(false);
      ammos.Add(obj);
    }
  }

  public GameObject getAmmo()
  {
    for (int i = 0; i < n_ammos; i++)
    {
      // A copy is free again once deactivated, as shooting does on pickup.
      if (!ammos[i].activeInHierarchy)
      {
        return ammos[i];
      }
    }

    return null;
  }
}
