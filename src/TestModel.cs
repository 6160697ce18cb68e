/*
 * Test viewer that plays named animation clips on a model and lets arrow keys or a mouse drag turn
 * it. Each frame it looks up objects tagged Model, takes the last one returned, and if that
 * differs from ModelTarget it destroys the old target and plays the current clip on the new one.
 * OnGUI draws one button per clip name, and pressing one crossfades to that clip.
 */
using UnityEngine;

public class TestModel : MonoBehaviour
{
    private const float speed = 100;
    public GameObject ModelTarget;
    private Animation ani;
    private string curActionName;
    private AnimationState animationState;

    private string[] actionList;

    private void Start()
    {
        actionList = new[]
                     {
                         "show", "run", "stand", "attack", "hit", "block", "victory", "death", "dodge", "skill"
                     };

        // Starts on the "run" clip.
        curActionName = actionList[1];
        PlayAction();
    }

    private void Update()
    {
        var list = GameObject.FindGameObjectsWithTag("Model");
        if (list != null && list.Length > 0)
        {
            var newModel = (GameObject) list[list.Length - 1];

            if (newModel != ModelTarget)
            {
                // The previous target is destroyed, not just released.
                if (ModelTarget != null)
                    DestroyImmediate(ModelTarget);

                ModelTarget = newModel;
                PlayAction();
            }
        }

        if (ModelTarget != null)
        {
            //这里直接通过左右箭头控制角色左右转身
            if (Input.GetKey("left"))
                ModelTarget.transform.Rotate(Vector3.up*Time.deltaTime*-speed);

            if (Input.GetKey("right"))
                ModelTarget.transform.Rotate(Vector3.up*Time.deltaTime*speed);

            if (animationState != null)
            {
                // Logs the progress and speed of the last queued state every frame.
                Debug.Log(animationState.normalizedTime + ":" + animationState.speed);
            }
        }
    }

    private void PlayAction()
    {
        if (ModelTarget == null)
            return;

        if (ani == null)
            ani = ModelTarget.GetComponent<Animation>();

        // PlayNow starts a 0.1 s fade at once, and StopSameLayer stops other clips on the same
        // layer.
        animationState = ani.CrossFadeQueued(curActionName, 0.1f, QueueMode.PlayNow, PlayMode.StopSameLayer);
    }

    void OnGUI()
    {
        for (int i = 0; i < actionList.Length; i++)
        {
            string name = actionList[i];
            if (GUILayout.Button(name))
            {
                curActionName = name;
                PlayAction();
            }
        }

        if (ModelTarget != null)
        {
            if (Event.current.type == EventType.MouseDrag)
            {
                // Dragging turns the model about Y against horizontal mouse movement, scaled by
                // speed.
                ModelTarget.transform.Rotate(new Vector3(0, -Input.GetAxis("Mouse X"), 0)*speed);
            }
        }
    }
}
