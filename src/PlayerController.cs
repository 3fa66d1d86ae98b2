/*
 * Runs the player's forward movement, lane changes and shooting. While Running, Update moves the
 * object along local -z, slides it toward currentLine's x, caches the animator's base and torso
 * layer states and eases walkSpeed back to 5. On swipe end, left and right step one lane, up
 * spends an arrow on a shot at the nearest monster ahead, and down fires a free shot at a fixed
 * target, both gated by the cached layer states.
 */
using UnityEngine;

[AddComponentMenu("ToC/Controller/Player")]

public class PlayerController : MonoBehaviour
{
    public float walkSpeed = 5f;
    private float lineLeft = 1.5f;
    private float lineRight = -1.5f;
    /// <summary>
    /// Never assigned, so it is 0: the middle lane is x = 0, and currentLine and lastLine also
    /// start there.
    /// </summary>
    private float lineMiddle;
    private float currentLine;
    private float lastLine;
    public GameObject arrow;
    public GameObject arrowFire;
    public GameObject lena;
    public GameObject target;
    public PersistenceController persistenceController;
    public GameplayController gameplayController;
    public GameObject arrowParent;
    public GameObject parentMonster;

    private Animator anim;


    /// <summary>
    /// Full-path hashes compared with AnimatorStateInfo.nameHash, so the layer and state names must
    /// match the Animator controller exactly.
    /// </summary>
    private static int locomotionState = Animator.StringToHash("Base Layer.LocomotionWithoutWeapon");
    private static int shootState = Animator.StringToHash("Shooting.Attack1");
    private static int woundState = Animator.StringToHash("Base Layer.Wound");
    
    /// <summary>
    /// Written only in the Running branch of Update and read by OnSwipeEnd, so a swipe sees the
    /// state from the latest Running frame.
    /// </summary>
    private AnimatorStateInfo baseLayerState;
    private AnimatorStateInfo torsoLayerState;


    public Animator Anim
    {
        get
        {
            return anim;
        }
    }

    void OnEnable()
    {
        EasyTouch.On_SwipeStart += OnSwipeStart;
        EasyTouch.On_Swipe += OnSwipe;
        EasyTouch.On_SwipeEnd += OnSwipeEnd;
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeStart -= OnSwipeStart;
        EasyTouch.On_Swipe -= OnSwipe;
        EasyTouch.On_SwipeEnd -= OnSwipeEnd;
    }

    void OnSwipeStart(Gesture gesture)
    {
        if (gameplayController.GameState != GameState.Running)
        {
            return;
        }
    }

    // Swipe event on the object
    void OnSwipe(Gesture gesture )
    {
        if (gameplayController.GameState != GameState.Running)
        {
            return;
        }
    }

    // Swipe end
    void OnSwipeEnd(Gesture gesture )
    {
        if (gameplayController.GameState != GameState.Running)
        {
            return;
        }

        lena.transform.rotation = Quaternion.LookRotation (Vector3.back , Vector3.up);

        // When Swipe End, test the name of the swipe
        if (gesture.swipe.ToString().Equals("Left"))
        {
            if (currentLine == lineRight)
            {
                currentLine = lineMiddle;
            }
            else if (currentLine == lineMiddle)
            {
                currentLine = lineLeft;
            }

        }
        else if (gesture.swipe.ToString().Equals("Right"))
        {
            if (currentLine == lineLeft)
            {
                currentLine = lineMiddle;
            }
            else if (currentLine == lineMiddle)
            {
                currentLine = lineRight;
            }
        }

        else if (gesture.swipe.ToString().Equals("Up") && persistenceController.PpArrows > 0 && baseLayerState.nameHash == locomotionState && torsoLayerState.nameHash != shootState)
        {
            this.anim.SetBool("shoot",true);

            // Spawned at the model's x, height 1 and half a unit further along -z, with the
            // prefab's own rotation.
            GameObject tmp = ((GameObject)Instantiate(arrowFire, new Vector3(lena.transform.position.x, 1f, lena.transform.position.z - 0.5F), arrowFire.transform.rotation));

            Transform targetEnemy = null;
            float minDist = 1000.0F;
            foreach (Transform tr in parentMonster.transform)
            {
                // Among the direct children of parentMonster, keeps only those at least one unit
                // further along -z than the model.
                if (tr.transform.position.z > lena.transform.position.z - 1)
                    continue;
                float dist = Vector3.Distance(tr.transform.position, lena.transform.position);
                if (dist < minDist)
                {
                    minDist = dist;
                    targetEnemy = tr;
                }
            }
            if (targetEnemy == null)
            {
                tmp.GetComponent<EffectSettings>().Target = target;
            }
            else
            {
                // The marker copies the monster's position at firing time and is not parented to
                // it, so the aim point stays put; it is removed after 10 seconds.
                GameObject go = new GameObject("TmpTarget");
                go.transform.position = targetEnemy.transform.position ;

                tmp.GetComponent<EffectSettings>().Target = go;
                go.transform.parent = arrowParent.transform;
                Destroy(go, 10);
            }

            tmp.transform.parent = arrowParent.transform;
            SoundManager.PlaySFX(lena, "Fire");
            // Only this up-swipe branch spends arrows; the down swipe fires without checking or
            // changing PpArrows.
            persistenceController.PpArrows--;
        }

        else if (gesture.swipe.ToString().Equals("Down") && baseLayerState.nameHash == locomotionState && torsoLayerState.nameHash != shootState)
        {
            this.anim.SetBool("shoot",true);

            GameObject tmp = ((GameObject)Instantiate(arrow, new Vector3(lena.transform.position.x, 1f, lena.transform.position.z - 0.5F), arrow.transform.rotation));
            tmp.GetComponent<EffectSettings>().Target = target;
            tmp.transform.parent = arrowParent.transform;

            SoundManager.PlaySFX(lena, "Arcane");
        }
    }

    void Start ()
    {
        anim = lena.GetComponent<Animator>();
    }

	void FixedUpdate ()
	{
	}

    void Update ()
    {
        // Only Running has work; in Intro, Menu and Dead the player neither moves nor samples
        // animator states.
        switch (gameplayController.GameState)
        {
            case (GameState.Running):

                this.transform.Translate(Vector3.forward * walkSpeed * Time.deltaTime * -1);

                // Moves until the player stands on currentLine, also when a swipe back retargets
                // to lastLine mid-move.
                if (transform.position.x != currentLine)
                {
                    // 12 units per second: a 1.5 lane shift takes 0.125 s at any frame rate.
                    float strafeSpeed = 12 * Time.deltaTime;
                    // MoveTowards never overshoots, so x lands exactly on currentLine and the
                    // inequality test above stops once there.
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(currentLine, transform.position.y, transform.position.z), strafeSpeed);
                }
                if (transform.position.x == currentLine && lastLine != currentLine)
                {
                    lastLine = currentLine;
                }
                baseLayerState = this.anim.GetCurrentAnimatorStateInfo(0);
                torsoLayerState = this.anim.GetCurrentAnimatorStateInfo(1);

                anim.SetFloat("speed", walkSpeed);

                // Clearing shoot once the torso layer has entered the shoot state makes the bool a
                // one-shot trigger for the next swipe.
                if (torsoLayerState.nameHash == shootState)
                {
                    anim.SetBool("shoot", false);
                }
                if (baseLayerState.nameHash == woundState)
                {
                    anim.SetBool("isTriggered",false);
                }
                // After a hit sets walkSpeed to 0, each frame closes 1.5*deltaTime of the gap to
                // 5: at 60 fps the first frame goes from 0 to 0.125, approaching 5 without
                // overshoot.
                if(walkSpeed < 5)
                {
                    walkSpeed = Mathf.Lerp(walkSpeed, 5, Time.deltaTime * 1.5F );
                }

                break;

            case (GameState.Intro):



                break;
        }
    }
}
