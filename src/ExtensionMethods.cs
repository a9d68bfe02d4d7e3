/*
 * Transform extensions that change world position: SetX replaces only x, and the MoveBy overloads
 * add an offset. Each one reads position, edits that value-type copy and assigns it back, because
 * changing a field of the returned Vector3 would not move the object.
 */
using UnityEngine;

static class ExtensionMethods
{
    public static void SetX(this Transform trans , float x){
        trans.position = new Vector3 (x, trans.position.y, trans.position.z);
    }

    public static void MoveBy(this Transform trans, float dx = 0, float dy = 0, float dz = 0){
        var v3 = trans.position;

        v3.x += dx;
        v3.y += dy;
        v3.z += dz;

        trans.position = v3;
    }

    public static void MoveBy(this Transform trans, Vector3 dv){
        var v3 = trans.position;
        
        v3.x += dv.x;
        v3.y += dv.y;
        v3.z += dv.z;
        
        trans.position = v3;
    }

    public static void MoveBy(this Transform trans, Vector2 dv){
        var v3 = trans.position;
        
        // The Vector2 overload leaves z untouched.
        v3.x += dv.x;
        v3.y += dv.y;
        
        trans.position = v3;
    }
}
