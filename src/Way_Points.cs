/*
 * PathWay collects its child transforms as ordered nodes and draws the route. Way_Points steers an
 * object toward objectToMoveTowards, advancing to the next node once within 2 units. On circular
 * paths it wraps to node 0 after the last. Motion only runs while follow is true, which
 * setCustomStartNode sets.
 */
using UnityEngine;

/// <summary>
/// Start and Update also run in the editor, so nodes are rebuilt and drawn while editing.
/// </summary>
[ExecuteInEditMode]
public class PathWay : MonoBehaviour
{
   public Transform[] nodes;
   public bool isCircular = false;  
   void Start()
   {
        // The returned array begins with this object's own transform, so index 0 is skipped: a
        // parent with three children yields three nodes. Grandchildren are included too.
        Transform[] transforms=GetComponentsInChildren<Transform>();
        nodes = new Transform[transforms.Length - 1];
        for (int i = 0; i < nodes.Length; i++) {
            nodes[i] = transforms[i + 1];
        }

   }

   void Update()
   {

       for (int i = 0; i < nodes.Length - 1; i++)
       {
           // Subtracting Vector3.down lifts each drawn segment one unit above the nodes.
           Debug.DrawLine(nodes[i].position - Vector3.down, nodes[i + 1].position - Vector3.down, Color.magenta);
       }

   }
}

public class Way_Points : MonoBehaviour
{

    public Transform objectToMoveTowards;
    public PathWay path;
    public float speed;
    public float turnSpeed;
    public int currentNodeIndex = 0;
    Transform currentNodeTrasform;
    public bool isCustomStart = false;
    /// <summary>
    /// Gates all movement; Start and setNewPath clear it and only setCustomStartNode sets it.
    /// </summary>
    bool follow = true;
    
    void Start()
    {
        follow = false;
        Debug.Log("TrainWayPointFollow starts");
            if (isCustomStart)
            {
                    // objectToMoveTowards must already be assigned and share a name with a path
                    // node.
                    setCustomStartNode(objectToMoveTowards.gameObject);
                
            }
            else {
                // objectToMoveTowards is left as assigned; only the cached node changes.
                currentNodeTrasform = path.nodes[currentNodeIndex];
            }
    }
    
    void Update()
    {
        // Chooses the looping animation by the object's name.
        if (this.gameObject.name.Equals("LION") || this.gameObject.name.Equals("BEAR") || this.gameObject.name.Equals("HIPPOPOTAMUS"))
        {
            this.gameObject.animation.Play("run");

        }
        if (this.gameObject.name.Equals("Deer new2"))
        {
            this.gameObject.animation.Play("RunLoop");
        }
        if (this.gameObject.name.Equals("Deer new2"))
        {
            this.gameObject.animation.Play("RunLoop");

        }
        if (this.gameObject.name.Equals("Wolf"))
        {
            this.gameObject.animation.Play("Run");

        }
        if (follow)
        {
            // Clamp01 caps both fractions at 1: speed 5 at 0.02 s per frame moves 0.1 units, and
            // moveStep never exceeds one unit per frame.
            float step = Mathf.Clamp01(turnSpeed * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation,
                                                Quaternion.LookRotation(objectToMoveTowards.position - transform.position), step);
            float moveStep = Mathf.Clamp01(speed * Time.deltaTime);
            // Moving along forward rather than straight at the target makes turn lag curve the
            // path.
            transform.position += transform.forward * moveStep;

            Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan);
            checkAndChangeNextNode();
        }

    }

    void checkAndChangeNextNode()
    {
        // The index stops at the last node, so the end node is never passed.
        if ((transform.position - path.nodes[currentNodeIndex].transform.position).magnitude < 2 && currentNodeIndex < path.nodes.Length - 1)
        {
            currentNodeIndex++;
            objectToMoveTowards = path.nodes[currentNodeIndex];
        }
        // The reset happens once the object is within 2 units of the last node, so it heads back to
        // node 0.
        if (path.isCircular && (path.nodes.Length - 1 == currentNodeIndex) && (transform.position - path.nodes[currentNodeIndex].transform.position).magnitude < 2)
        {
            currentNodeIndex = 0;
            objectToMoveTowards = path.nodes[currentNodeIndex];
            currentNodeTrasform = path.nodes[currentNodeIndex];
        }
        // Only on non-circular paths, and then every frame at the end.
        if (!path.isCircular && path.nodes.Length - 1 == currentNodeIndex)
        {

            this.gameObject.animation.Play();
        }
        
    }
    /// <summary>
    /// Restarts at node 0 of the new path but halts motion until follow is set again.
    /// </summary>
    public void setNewPath(PathWay path_)
    {
        Debug.Log("setting New Path for"+this.gameObject.name);
        path =path_;
        currentNodeIndex = 0;
        objectToMoveTowards = path.nodes[currentNodeIndex];
        currentNodeTrasform = path.nodes[currentNodeIndex];
        follow = false;
    }
    /// <summary>
    /// Matches by name and takes the first hit; with no match the index is unchanged yet follow
    /// still becomes true.
    /// </summary>
    public void setCustomStartNode(GameObject customStartNode)
    {
        Debug.Log("setting new path with custom node");
        for (int i = 0; i < path.nodes.Length; i++)
        {
            if (customStartNode.name == path.nodes[i].name)
            {
                Debug.Log("---->customNodeIndex:" + i);
                currentNodeIndex = i;
                objectToMoveTowards = path.nodes[i];
                currentNodeTrasform = objectToMoveTowards.transform;
                break;
            }
        }
        follow = true;
                
    }

}
