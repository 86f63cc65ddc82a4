using System;
using UnityEngine;

/// <summary>
/// The Apple store's event listener. The menu only keeps a reference to it; nothing is called on it.
/// </summary>
[Serializable]
public class OurStoreKitEventListener : MonoBehaviour
{
}
