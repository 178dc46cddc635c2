/*
 * Draws a square radar in the GUI: a background, one blip per enemy found under the tags
 * TimePoint1 to TimePoint7, and a blip for centerObject itself. Start calls setMapLocation once to
 * cache the map size and on-screen centre. OnGUI then repaints from those cached values on every
 * GUI event. drawBlip turns each object's world offset from centerObject into a pixel offset,
 * using centerObject's yaw and mapScale. When checkAIscript is set, each enemy's
 * EnemyPositionRadar component picks its blip texture and supplies distancia.
 */
#pragma warning disable 1591

using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[ExecuteInEditMode]
public class Radar : MonoBehaviour
{
    public Texture blipPlayer;

    public Texture blip;

    public Texture blipChasing;

    public Texture radarBG;

    /// <summary>
    /// Overwritten by each enemy read in DrawBlipsForEnemies, so after a pass it holds the
    /// getDistancia result of the highest-numbered TimePoint tag found while checkAIscript is on.
    /// </summary>
    public float distancia;

    public Transform centerObject;

    public float mapScale;

    public int mapSizePercent;

    public bool checkAIscript;

    public radarLocationValues radarLocation;

    private float mapWidth;

    private float mapHeight;

    private Vector2 mapCenter;

    public Vector2 mapCenterCustom;

    public Radar()
    {
        distancia = 0f;
        mapScale = 0.3f;
        mapSizePercent = 15;
        checkAIscript = true;
        radarLocation = radarLocationValues.bottomLeft;
    }

    /// <summary>
    /// The map geometry is computed only here, so later changes to mapSizePercent, radarLocation or
    /// screen size take effect only when setMapLocation runs again.
    /// </summary>
    public void Start()
    {
        this.setMapLocation();
    }

    public void OnGUI()
    {
        // The rect is centred on mapCenter; for a centre of (76.8, 691.2) and size 153.6 its
        // top-left corner is (0, 614.4). The background is drawn first and the player blip last,
        // so the player blip ends up on top.
        GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2, mapCenter.y - mapHeight / 2, mapWidth, mapHeight), radarBG);
        DrawBlipsForEnemies();
        drawBlip(centerObject, blipPlayer);
    }

    /// <summary>
    /// go and aTexture are untyped, and go.transform.position is read through late-bound
    /// RuntimeServices calls, so both a GameObject and the player's Transform work as go.
    /// </summary>
    public void drawBlip(object go, object aTexture)
    {
        Vector3 centerPosition = centerObject.position;
        object goTransform = RuntimeServices.GetProperty(go, "transform");
        object goPosition = RuntimeServices.GetProperty(goTransform, "position");
        // The radius is the full 3D distance, while the direction below uses only the X and Z
        // differences, so a height difference still pushes a blip outward.
        float distance = Vector3.Distance(centerPosition, (Vector3)goPosition);
        object deltaX = RuntimeServices.InvokeBinaryOperator("op_Subtraction", centerPosition.x, RuntimeServices.GetProperty(goPosition, "x"));
        object deltaZ = RuntimeServices.InvokeBinaryOperator("op_Subtraction", centerPosition.z, RuntimeServices.GetProperty(goPosition, "z"));
        // Subtracting 270 and the player's yaw rotates the offset so the map turns with the player.
        float angle = Mathf.Atan2(RuntimeServices.UnboxSingle(deltaX), RuntimeServices.UnboxSingle(deltaZ)) * Mathf.Rad2Deg - 270 - centerObject.eulerAngles.y;
        // Worked case: the player is at the origin with yaw 0 and an enemy is 10 units ahead on
        // +Z. Then deltaX is 0, deltaZ is -10, Atan2 gives 180° and angle is -90°. So blipX is 0
        // and blipY is -10, which scales to -3. GUI Y grows downward, so the blip sits 3 pixels
        // above the centre.
        float blipX = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float blipY = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        blipX *= mapScale;
        blipY *= mapScale;
        // Objects beyond half the map width, converted back to world units, are skipped; with
        // mapWidth 153.6 and mapScale 0.3 that limit is 256 units.
        if (!(distance > mapWidth * 0.5f / mapScale))
        {
            GUI.DrawTexture(new Rect(mapCenter.x + blipX, mapCenter.y + blipY, 4f, 4f), (Texture)RuntimeServices.Coerce(aTexture, typeof(Texture)));
        }
    }

    /// <summary>
    /// The seven tags are looked up again on every GUI call. FindWithTag yields at most one object
    /// per tag, so a tag contributes one blip or none.
    /// </summary>
    public void DrawBlipsForEnemies()
    {
        Texture texture = blip;
        EnemyPositionRadar enemyPositionRadar = null;
        GameObject timePoint1 = GameObject.FindWithTag("TimePoint1");
        GameObject timePoint2 = GameObject.FindWithTag("TimePoint2");
        GameObject timePoint3 = GameObject.FindWithTag("TimePoint3");
        GameObject timePoint4 = GameObject.FindWithTag("TimePoint4");
        GameObject timePoint5 = GameObject.FindWithTag("TimePoint5");
        GameObject timePoint6 = GameObject.FindWithTag("TimePoint6");
        GameObject timePoint7 = GameObject.FindWithTag("TimePoint7");
        if (timePoint1 != null)
        {
            // Resetting texture here keeps a chasing state from an earlier enemy from carrying
            // over.
            texture = blip;
            if (checkAIscript)
            {
                // With checkAIscript on, the object needs an EnemyPositionRadar component, because
                // isChasing is read from this result directly.
                enemyPositionRadar = (EnemyPositionRadar)timePoint1.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(timePoint1.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(timePoint1, texture);
        }
        if (timePoint2 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)timePoint2.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(timePoint2.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(timePoint2, texture);
        }
        if (timePoint3 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)timePoint3.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(timePoint3.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(timePoint3, texture);
        }
        if (timePoint4 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)timePoint4.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(timePoint4.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(timePoint4, texture);
        }
        if (timePoint5 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)timePoint5.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(timePoint5.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(timePoint5, texture);
        }
        if (timePoint6 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)timePoint6.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(timePoint6.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(timePoint6, texture);
        }
        if (timePoint7 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)timePoint7.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(timePoint7.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(timePoint7, texture);
        }
    }

    /// <summary>
    /// The map width is a percentage of the screen width, and the height equals it. The centre is
    /// inset by half the map size, so the square touches the chosen screen edges.
    /// </summary>
    public void setMapLocation()
    {
        // The int product is checked, so overflow throws rather than wraps; 1024 * 15 = 15360, and
        // dividing by 100f gives 153.6 pixels.
        mapWidth = checked(Screen.width * mapSizePercent) / 100f;
        mapHeight = mapWidth;
        if (radarLocation == radarLocationValues.topLeft)
        {
            mapCenter = new Vector2(mapWidth / 2, mapHeight / 2);
        }
        else if (radarLocation == radarLocationValues.topCenter)
        {
            mapCenter = new Vector2(Screen.width / 2, mapHeight / 2);
        }
        else if (radarLocation == radarLocationValues.topRight)
        {
            mapCenter = new Vector2(Screen.width - mapWidth / 2, mapHeight / 2);
        }
        else if (radarLocation == radarLocationValues.middleLeft)
        {
            mapCenter = new Vector2(mapWidth / 2, Screen.height / 2);
        }
        else if (radarLocation == radarLocationValues.middleCenter)
        {
            mapCenter = new Vector2(Screen.width / 2, Screen.height / 2);
        }
        else if (radarLocation == radarLocationValues.middleRight)
        {
            mapCenter = new Vector2(Screen.width - mapWidth / 2, Screen.height / 2);
        }
        else if (radarLocation == radarLocationValues.bottomLeft)
        {
            mapCenter = new Vector2(mapWidth / 2, Screen.height - mapHeight / 2);
        }
        else if (radarLocation == radarLocationValues.bottomCenter)
        {
            mapCenter = new Vector2(Screen.width / 2, Screen.height - mapHeight / 2);
        }
        else if (radarLocation == radarLocationValues.bottomRight)
        {
            mapCenter = new Vector2(Screen.width - mapWidth / 2, Screen.height - mapHeight / 2);
        }
        else if (radarLocation == radarLocationValues.custom)
        {
            // If radarLocation matches none of these branches, mapCenter keeps its previous value.
            mapCenter = mapCenterCustom;
        }
    }

    public float getDistanciaObject() => distancia;

    public void Main()
    {
    }

#pragma warning restore 1591
}
