using UnityEngine;

public class ShellLightJellyBeans : MonoBehaviour
{
    private Light jellyBean;
    public Color one;
    public Color two;
    public Color three;

    // Use this for initialization
    void Start()
    {
        jellyBean = transform.GetComponent<Light>();
        // Update only steps on from one of the three colours, so the light must start on one; if
        // one equals two, it sticks there.
        jellyBean.color = one;
    }

    // Update is called once per frame
    void Update()
    {
        //cycle the light through the three colours, one step per frame
        if (jellyBean.color == one)
        {
            jellyBean.color = two;
        }
        else if (jellyBean.color == two)
        {
            jellyBean.color = three;
        }
        else if (jellyBean.color == three)
        {
            jellyBean.color = one;
        }
    }
}
