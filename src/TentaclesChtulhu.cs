/*
 * Steps a tentacle forward once per frame while the linked Aircraft's bossStep is ahead of MyStep,
 * pushing its own bossStep counter into the Animator and BossLastShoot.
 */
using UnityEngine;


public class TentaclesChtulhu : MonoBehaviour
{
    public GameObject Air;

    public int MyStep;
    public int bossStep;
    public bool Act;

    void Start()
    {
        
    }
    void Update()
    {
        if(Air.GetComponent<Aircraft>().bossStep>MyStep)
        {
            // The collider turns on only during the advance made with bossStep 1.
            if(bossStep==1)
            {
                gameObject.GetComponent<BoxCollider2D>().enabled=true;
            }

            MyStep++;
            gameObject.GetComponent<Animator>().SetInteger("Step",bossStep);
            gameObject.GetComponent<BossLastShoot>().NowColorLevel=bossStep;
            bossStep++;
        } 
    }

}
