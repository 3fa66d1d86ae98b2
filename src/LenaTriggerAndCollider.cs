/*
 * Sorts the player's trigger contacts by the other object's tag. A hazard or monster stops the
 * player, starts the hit animation and sets the game to Dead. A coin is destroyed, counted both
 * persistently and for this level, shown on the gem counter and sounded. An arrow pickup is
 * destroyed and adds to the stored arrow count.
 */
using UnityEngine;

public class LenaTriggerAndCollider : MonoBehaviour
{
    public PersistenceController persistenceController;
    public PlayerController lenamausController;
    public EffectManager gemCounter;

    private void OnTriggerEnter(Collider col)
    {
		if (col.gameObject.tag == "Hazard" || col.gameObject.tag == "Monster")
		{
			// PlayerController clears this flag once its base layer reaches the wound state.
			lenamausController.Anim.SetBool ("isTriggered",true);
			lenamausController.Anim.SetInteger ("gems",10);
			// PlayerController eases walkSpeed back toward 5, but only while the state is Running.
			lenamausController.walkSpeed = 0;
			lenamausController.gameplayController.GameState = GameState.Dead;
		}
		else if(col.gameObject.tag == "Coin")
        {
			Destroy(col.gameObject);
			persistenceController.PpCoins++;
			lenamausController.gameplayController.gemsThisLevel++;
			gemCounter.Text = lenamausController.gameplayController.gemsThisLevel.ToString();
			gemCounter.PlayAnimation(0);
			SoundManager.PlaySFX(this.gameObject, "Coin");
        }
		else if(col.gameObject.tag == "Arrows")
		{
			Destroy(col.gameObject);
			persistenceController.PpArrows++;
            SoundManager.PlaySFX(lenamausController.lena, "Arrow");
		}
    }
}
