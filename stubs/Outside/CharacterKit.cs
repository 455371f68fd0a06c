// Stand-in for the first-person character kit: only the members that the game's scripts call. The
// host plays the kit's part of dealing damage (hit points go down) and of using items.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public FPSWalker FPSWalkerComponent;
}

public class FPSWalker : MonoBehaviour
{
    public CapsuleCollider capsule;
}

public class PlayerWeapons : MonoBehaviour
{
    public WeaponBehavior CurrentWeaponBehaviorComponent;
}

public class WeaponBehavior : MonoBehaviour
{
    public int bulletsLeft;
    public int ammo;
}

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100f;
}

public class CameraControl : MonoBehaviour
{
    public GameObject playerObj;
}

public class FadeOutDecals : MonoBehaviour
{
    public Transform parentObjTransform;
    public GameObject parentObj;
}

public class AzuObjectPool : MonoBehaviour
{
    public static AzuObjectPool instance;

    void Awake()
    {
        instance = this;
    }
}

public class ArrowObject : MonoBehaviour
{
    public Rigidbody myRigidbody;
    public BoxCollider myBoxCol;
    public bool falling;
}

public class PlayAudioAtPos : MonoBehaviour
{
    // Plays the clip from a temporary object at that position, gone once the clip has played.
    public static AudioSource PlayClipAt(AudioClip clip, Vector3 position, float volume, float blend, float pitch, float minDistance, float maxDistance)
    {
        var go = new GameObject("OneShotAudio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.PlayOneShot(clip, volume);
        Destroy(go, clip.length);
        return source;
    }
}
