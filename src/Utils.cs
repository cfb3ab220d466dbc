using UnityEngine;

public class Utils
{
    #region multires
    // Static function
    // Function recieves X value in float as parameter
    // this X value is relative to 960 X 640 aspect resolution which is based on iPhone 4
    // Multiplying this value with current resolution will give us the absolute value for any resolution device
    #endregion
    public  static float getX(float valX)
    {
        // Scales a coordinate given for a 960 wide layout to the current screen, e.g. 480 on a
        // 1920 wide screen gives 960.
        float per = ((valX / 960) * 100);
        return ((per / 100) * Screen.width);
    }

    public static float getY(float valY)
    {
        // Same against a 640 high layout, e.g. 320 on a 1080 high screen gives 540.
        float per = ((valY / 640) * 100);
        return ((per / 100) * Screen.height);
    }
    #region multires

    // Function if Back key is pressed
    #endregion
    public bool isBackKeyPressed()
    {
        // Check if Back key is pressed
        return Input.GetKeyDown(KeyCode.Escape);
    }

    /// <summary>
    /// Gives the same result as getX.
    /// </summary>
    public static float percX(float valX)
    {
        float per = ((valX / 960) * 100);
        float absolute = ((per / 100) * Screen.width);
        return (absolute);
    }


    public static float percY(float valY)
    {
        float per = ((valY / 640) * 100);
        float absolute = ((per / 100) * Screen.height);
        return absolute;
    }
    #region multires
    // Static function
    // Get Vector3 based on current screen resolution of desvice

    #endregion
    public static Vector3 getVector3(Vector3 vect)
    {
        // Corrects x for aspect ratio relative to 3:2; on a 16:9 screen x grows by 16/9 divided by
        // 3/2, about 1.185.
        vect.x = vect.x * 640 / 960 * Screen.width / Screen.height;
        return vect;
    }

    /// <summary>
    /// Only x scale and x position are corrected; y and z keep their values.
    /// </summary>
    public static void makeMultiresObject(Transform obj)
    {

        // Make object scale multires
        float objScale = obj.localScale.x;
        float objScaley = obj.localScale.y;
        float newScaleX = objScale * 640 / 960 * Screen.width / Screen.height;
        // newScaley is computed but never applied to the object.
        float newScaley = objScaley * 960 / 640 * Screen.width / Screen.height;
        obj.localScale = new Vector3(newScaleX, obj.localScale.y, obj.localScale.z);

        // Make Object position miltires
        float newPosX = obj.localPosition.x * 640 / 960 * Screen.width / Screen.height;
        obj.localPosition = new Vector3(newPosX, obj.localPosition.y, obj.localPosition.z);
    }

    public static float getMultiObjectX(Transform obj)
    {
        // Make object scale multires
        float objScale = obj.localScale.x;
        return (objScale * 640 / 960 * Screen.width / Screen.height);
    }

    public static float getMultiObjectY(Transform obj)
    {
        float objScaley = obj.localScale.y;
        // Uses the inverse base ratio 960/640, so on 16:9 the factor is about 2.67, not the x
        // factor.
        return (objScaley * 960 / 640 * Screen.width / Screen.height);
    }


    public static float getMultiObjPosX(float x)
    {
        float newPosX = x * 640 / 960 * Screen.width / Screen.height;
        return newPosX;
    }

    public static bool isInternetConnected()
    {
        // Any other reachability, including not reachable, returns false.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
			 || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return true;
        }
        else
        { 
            return false; 
        }
    }
}
