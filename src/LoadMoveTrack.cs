using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadMoveTrack : MonoBehaviour
{
    /// <summary>
    /// Indices into Add whose scenes are loading, dequeued by mv in the same order they were
    /// enqueued.
    /// </summary>
    private Queue<int> pendingMoves = new Queue<int>();
    public string[] Add;
    public GameObject[] Dstroy;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Skips the trigger the player's Engine last recorded, so re-entering it does not
            // reload or destroy tracks.
            if (other.GetComponent<Engine>().TrackTriggerInstanceID == GetInstanceID())
                return;
            // A length other than two becomes exactly two, the first name kept and the second
            // empty, because later code reads Add[0] and Add[1].
            if (Add.Length != 2)
            { string first = Add[0]; Add = new string[2]; Add[0] = first; Add[1] = string.Empty; }
            int i = 0;
            for (; i < Add.Length; i++)
            {
                // Loads only non-empty names with no object of that name in the scene yet.
                if (GameObject.Find(Add[i]) == false && Add[i] != string.Empty)
                {
                    SceneManager.LoadScene(Add[i], LoadSceneMode.Additive);
                    pendingMoves.Enqueue(i);
                    // Each load schedules its own mv call half a second later.
                    Invoke("mv", 0.5f);
                }
            }
            i = 0;
            Dstroy = GameObject.FindGameObjectsWithTag("TrackScene");
            // Destroys every TrackScene-tagged object whose name matches neither Add entry.
            for (; i < Dstroy.Length; i++)
            {
                
                    if (Dstroy[i].name != Add[1] && Dstroy[i].name != Add[0])
                        Destroy(Dstroy[i]);
                
            }
            other.GetComponent<Engine>().TrackTriggerInstanceID = GetInstanceID();
        }
    }

    private void mv()
    {
        Transform moved = GameObject.Find(Add[pendingMoves.Dequeue()]).transform;
        // Offsets the loaded object by the TrainParent position.
        moved.position += GameObject.FindGameObjectWithTag("TrainParent").transform.position;
        moved.GetChild(0).name = "Moved";
        Debug.Log("MovedTrack");
    }
}
