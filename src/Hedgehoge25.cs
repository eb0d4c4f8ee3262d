using UnityEngine;

/// <summary>
/// Collectible that is destroyed when the tank touches it. ExitOpener25 counts the ones that
/// remain.
/// </summary>
public class Hedgehoge25 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collider)
    {
        var tank = collider.GetComponent<Unit>();
        if (tank && tank.name == "Tank")
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
