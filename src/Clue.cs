using UnityEngine;

/// <summary>
/// Shows and hides the highlight effect object of one clue.
/// </summary>
public class Clue : MonoBehaviour
{
    public GameObject effect;
        
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void showEffect()
    {
        effect.SetActive(true);
    }

    public void hideEffect()
    {
        effect.SetActive(false);
    }
}
