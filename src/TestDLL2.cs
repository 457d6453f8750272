using UnityEngine;
using XInputDotNetPure; 
 
public class TestDLL2 : MonoBehaviour 
{
 
	// Use this for initialization
	void Start () 
	{
        try
        {
            // The result is ignored. This only probes whether the XInput library loads.
            TestDLL.Test();
        }
        catch(System.Exception)
        {
            print("Caught missing DLL");
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
