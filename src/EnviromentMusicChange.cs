/*
 * Drives shader properties on one material. Each color method sets its own flag to 1, clears the
 * other two and restarts a one-second timer. Update counts that timer down and sends it to
 * _MaterialTime.
 */
using UnityEngine;

public class EnviromentMusicChange : MonoBehaviour
{
    public Material mat;
    float time = 0;
    const float timeMaterialLagMax = 1;
    private void Start()
    {
        time =0;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;     
        // Below 0.1 the timer snaps to 0, so the sent value stops at 0 and never goes negative.
        if (time <= 0.1)
            {
            time = 0;
        }    
        mat.SetFloat("_MaterialTime", time);
    }

    public void ChangeMaterialToGreen()
    {
        time = timeMaterialLagMax;
        mat.SetFloat("_MaterialGreen", 1);
        mat.SetFloat("_MaterialRed",0);
        mat.SetFloat("_MaterialSkyblue",0);
    }
    public void ChangeMaterialToRed()
    {
        time = timeMaterialLagMax;
        mat.SetFloat("_MaterialGreen", 0);
        mat.SetFloat("_MaterialRed", 1);
        mat.SetFloat("_MaterialSkyblue", 0);
    }
    public void ChangeMaterialToSkyblue()
    {
        time = timeMaterialLagMax;
        mat.SetFloat("_MaterialGreen", 0);
        mat.SetFloat("_MaterialRed", 0);
        mat.SetFloat("_MaterialSkyblue", 1);
    }
}
