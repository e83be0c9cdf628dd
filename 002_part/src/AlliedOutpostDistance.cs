/*
 * Every second at most, this turns its object to face away from the player and stores the player's
 * distance to it in GameManager. It also stores that distance minus the allied-outpost safe
 * distance, clamped at zero, and turns the material green when the value is zero or yellow
 * otherwise. Start records this object as the static closest outpost and picks the target by the
 * "Player" tag, falling back to "TemporaryPlayer". When VehicleManager has a current FPS player,
 * that player's position is used instead of target.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class AlliedOutpostDistance : MonoBehaviour
{
    public enum NameTagTypes { None, IsAllyTarget, IsGroupTarget, IsEnemyTarget };

    [System.NonSerialized]
    public NameTagTypes nameTagType = NameTagTypes.None;

    [System.NonSerialized]
    public Transform target;

    public static GameObject closestOutpostInstance;

    TextMesh localTextMesh;
    float updateFrequency = 1.0f;
    float lastTime = -1.0f;

    void Start()
    {
      closestOutpostInstance = this.gameObject;
      if(GameObject.FindWithTag("Player") != null)
      {
        target = GameObject.FindWithTag("Player").transform;
      }
      else if(GameObject.FindWithTag("TemporaryPlayer") != null)
      {
        target = GameObject.FindWithTag("TemporaryPlayer").transform;
      }
    }

    void Update()
    {
        // target must be set for any update, even when the FPS player supplies the position;
        // lastTime starts at -1 so the first update can run once Time.time passes 0.
        if (target != null && Time.time > lastTime + updateFrequency)
        {
          if(VehicleManager.currentFPSPlayer != null)
          {
            // Looks at the player's position mirrored through this object, which turns the object
            // away from the player: with the object at (0,0,0) and the player at (3,0,0), it looks
            // at (-3,0,0).
            transform.LookAt(2 * transform.position - VehicleManager.currentFPSPlayer.transform.position);
            GameManager.closestOutpostDistance = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
          }
          else
          {
            transform.LookAt(2 * transform.position - target.transform.position);
            GameManager.closestOutpostDistance = Vector3.Distance(target.transform.position, transform.position);
          }
            

            // The distance is truncated before the subtraction: 57.8 becomes 57, and a safe
            // distance of 50 leaves 7; at 40 the result is -10, which is clamped to 0 below.
            GameManager.closestOutpostDistanceDisplayed = (int)GameManager.closestOutpostDistance - GameManager.alliedOutpostSafeDistance;

            if(GameManager.closestOutpostDistanceDisplayed < 1)
            {
              renderer.material.color = Color.green;
              GameManager.closestOutpostDistanceDisplayed = 0;
            }
            else
              renderer.material.color = Color.yellow;

            lastTime = Time.time;
        }
    }
}
