/*
 * Moves every object tagged "Enemy" forward while the "diver" is close, and turns an enemy in
 * place when it stops making progress. Four arrays run in step with the Monster array by index.
 * Update refreshes that array each frame, lets IsPlayerNear set the run flags, then applies turns
 * and movement per enemy. MonsterRun both steps an enemy and compares the result with where its
 * previous call left it, which starts or ends a turn that Update then carries out.
 */
using System;
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    GameObject[] Monster;
    GameObject diver;
    Vector3[] LastPosition;
    float[] turnTime;
    /// <summary>
    /// 0 means not turning, 1 adds 2 degrees of yaw per frame, and 2 subtracts 2 degrees.
    /// </summary>
    int[] isTurning;
    int[] isMonsterRun;
    // Use this for initialization
    void Start()
    {
        Monster = GameObject.FindGameObjectsWithTag("Enemy");
        diver = GameObject.Find("diver");
        LastPosition = new Vector3[Monster.Length];
        turnTime = new float[Monster.Length];
        isTurning = new int[Monster.Length];
        isMonsterRun = new int[Monster.Length];

        for (int i = 0; i < Monster.Length; i++)
        {
            LastPosition[i] = Monster[i].transform.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The tagged set is re-queried every frame, and the per-index arrays grow with it when
        // enemies are added after Start.
        Monster = GameObject.FindGameObjectsWithTag("Enemy");
        // The arrays only ever grow. New slots start at zero, so a new enemy's LastPosition is the
        // origin until its first MonsterRun.
        if (Monster.Length > LastPosition.Length)
        {
            Array.Resize(ref LastPosition, Monster.Length);
            Array.Resize(ref turnTime, Monster.Length);
            Array.Resize(ref isTurning, Monster.Length);
            Array.Resize(ref isMonsterRun, Monster.Length);
        }

        IsPlayerNear();//플레이어가 가까이 다가오는것을 판단
        for (int i = 0; i < Monster.Length; i++)
        {
            if (isTurning[i] > 0)
            {
                if (isTurning[i] == 1)
                {
                    Monster[i].transform.localEulerAngles = new Vector3(0f, Monster[i].transform.localEulerAngles.y + 2.0f, 0f);
                }
                else
                {
                    Monster[i].transform.localEulerAngles = new Vector3(0f, Monster[i].transform.localEulerAngles.y - 2.0f, 0f);
                }
                // Random.Range(1, 3) is the integer overload and returns 1 or 2, and the integer
                // /2 turns that into 0 or 1. With 1.5 s elapsed the sum is 1.5 or 2.5, so a turn
                // ends somewhere between just over one second and two seconds, with the roll
                // redone each frame.
                double timeMaker = (double)(Time.time - turnTime[i]) + UnityEngine.Random.Range(1, 3) / 2;
                if (timeMaker > 2)
                {
                    isTurning[i] = 0;
                }
            }

            if (isMonsterRun[i] == 1)
            {
                MonsterRun(i);//몬스터가 움직이기
            }
        }
    }

    void IsPlayerNear()
    {
        for (int i = 0; i < Monster.Length; i++)
        {
            double distance = Mathf.Sqrt(Mathf.Abs((Monster[i].transform.position.x - diver.transform.position.x)
                   * (Monster[i].transform.position.x - diver.transform.position.x)) + Mathf.Abs((Monster[i].transform.position.z - diver.transform.position.z)
                       * (Monster[i].transform.position.z - diver.transform.position.z)));
            // Distance is measured in the XZ plane only. Between 5 and 100 units the flag keeps
            // its previous value. An enemy within 5 units moves here and again in Update's loop in
            // the same frame.
            if (distance < 5)
            {
                isMonsterRun[i] = 1;
                MonsterRun(i);
                print("Monster RUN");
            }
            if (distance > 100)
            {
                isMonsterRun[i] = 0;
                print("Monster STOP");
            }
        }
    }

    void MonsterRun(int i)
    {
        Monster[i].transform.position += Monster[i].transform.forward * 0.1f;

        double nowLength = Mathf.Sqrt(Mathf.Abs((Monster[i].transform.position.x - LastPosition[i].x)
            * (Monster[i].transform.position.x - LastPosition[i].x)) + Mathf.Abs((Monster[i].transform.position.z - LastPosition[i].z)
            * (Monster[i].transform.position.z - LastPosition[i].z)));
        // nowLength is the XZ distance from where the last call left the enemy, so an unblocked
        // step reads about 0.1. Below 0.01 outside a turn, the enemy is put back. Below 0.05, a
        // turn starts: Range(0, 3) yields 0, 1 or 2, so direction 1 has a one-in-three chance.
        if (nowLength < 0.01 && isTurning[i] == 0)
        {
            Monster[i].transform.position = LastPosition[i];
        }
        if (nowLength > 0.05 && isTurning[i] > 0)
        {
            isTurning[i] = 0;
        }
        if (nowLength < 0.05)
        {//못움직일때
            if (UnityEngine.Random.Range(0, 3) > 1)
                isTurning[i] = 1;
            else
                isTurning[i] = 2;
            turnTime[i] = Time.time;

        }
        LastPosition[i] = Monster[i].transform.position;
    }
}
