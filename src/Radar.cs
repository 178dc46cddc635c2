#pragma warning disable 1591

using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Minimap drawn in screen space. The player sits at the map centre, and up to seven tagged enemies
/// are placed around it, rotated with the player's heading.
/// </summary>
[Serializable]
[ExecuteInEditMode]
public class Radar : MonoBehaviour
{
    public Texture blipPlayer;

    public Texture blip;

    public Texture blipChasing;

    public Texture radarBG;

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

    /// <summary>
    /// Defaults: the map is 15% of the screen width, world distances are scaled by 0.3, and the map
    /// sits bottom-left.
    /// </summary>
    public Radar()
    {
        distancia = 0f;
        mapScale = 0.3f;
        mapSizePercent = 15;
        checkAIscript = true;
        radarLocation = radarLocationValues.bottomLeft;
    }

    public void Start()
    {
        this.setMapLocation();
    }

    public void OnGUI()
    {
        float centerObjectX = centerObject.transform.position.x * mapScale;
        float centerObjectZ = centerObject.transform.position.z * mapScale;
        // Draw order matters: the background first, then the enemies, with the player blip last so
        // it stays on top.
        GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2, mapCenter.y - mapHeight / 2, mapWidth, mapHeight), radarBG);
        DrawBlipsForEnemies();
        // The player's distance to itself is 0, so its blip always lands at mapCenter.
        drawBlip(centerObject, blipPlayer);
    }

    /// <summary>
    /// go is read through the transform property at runtime, so any object exposing
    /// transform.position works.
    /// </summary>
    public void drawBlip(object go, object aTexture)
    {
        Vector3 position = centerObject.position;
        object obj = RuntimeServices.GetProperty(go, "transform");
        object property = RuntimeServices.GetProperty(obj, "position");
        float distance = Vector3.Distance(position, (Vector3)property);
        object x = RuntimeServices.InvokeBinaryOperator("op_Subtraction", position.x, RuntimeServices.GetProperty(property, "x"));
        object y = RuntimeServices.InvokeBinaryOperator("op_Subtraction", position.z, RuntimeServices.GetProperty(property, "z"));
        // 57.29578 converts radians to degrees. Subtracting 270 and the player's yaw rotates the
        // offset so the map turns with the player.
        float num = Mathf.Atan2(RuntimeServices.UnboxSingle(x), RuntimeServices.UnboxSingle(y)) * 57.29578f - 270 - centerObject.eulerAngles.y;
        float num2 = distance * Mathf.Cos(num * (Mathf.PI / 180f));
        float num3 = distance * Mathf.Sin(num * (Mathf.PI / 180f));
        num2 *= mapScale;
        num3 *= mapScale;
        // Blips farther than half the map width, converted back to world units, are skipped. For
        // example, a 192 px map at scale 0.3 cuts off at 320 units.
        if (!(distance > mapWidth * 0.5f / mapScale))
        {
            // The 4x4 rect's top-left corner sits on the computed point, so blips are offset down
            // and right by their own size.
            GUI.DrawTexture(new Rect(mapCenter.x + num2, mapCenter.y + num3, 4f, 4f), (Texture)RuntimeServices.Coerce(aTexture, typeof(Texture)));
        }
    }

    /// <summary>
    /// FindWithTag returns one object per tag, so at most seven enemies show: one each for
    /// TimePoint1 to TimePoint7. Absent tags are skipped.
    /// </summary>
    public void DrawBlipsForEnemies()
    {
        Texture texture = blip;
        EnemyPositionRadar enemyPositionRadar = null;
        float num = float.PositiveInfinity;
        Vector3 vector = base.transform.position;
        GameObject gameObject = GameObject.FindWithTag("TimePoint1");
        GameObject gameObject2 = GameObject.FindWithTag("TimePoint2");
        GameObject gameObject3 = GameObject.FindWithTag("TimePoint3");
        GameObject gameObject4 = GameObject.FindWithTag("TimePoint4");
        GameObject gameObject5 = GameObject.FindWithTag("TimePoint5");
        GameObject gameObject6 = GameObject.FindWithTag("TimePoint6");
        GameObject gameObject7 = GameObject.FindWithTag("TimePoint7");
        if (gameObject != null)
        {
            // The texture is reset for each enemy, so one chasing enemy doesn't mark the next.
            texture = blip;
            if (checkAIscript)
            {
                // With checkAIscript on, every tagged object must carry EnemyPositionRadar,
                // because isChasing is read from it without a check.
                enemyPositionRadar = (EnemyPositionRadar)gameObject.GetComponent("EnemyPositionRadar");
                // distancia is overwritten per enemy, so after the pass it holds the value from
                // the last tag found.
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(gameObject.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(gameObject, texture);
        }
        if (gameObject2 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)gameObject2.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(gameObject2.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(gameObject2, texture);
        }
        if (gameObject3 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)gameObject3.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(gameObject3.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(gameObject3, texture);
        }
        if (gameObject4 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)gameObject4.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(gameObject4.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(gameObject4, texture);
        }
        if (gameObject5 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)gameObject5.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(gameObject5.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(gameObject5, texture);
        }
        if (gameObject6 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)gameObject6.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(gameObject6.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(gameObject6, texture);
        }
        if (gameObject7 != null)
        {
            texture = blip;
            if (checkAIscript)
            {
                enemyPositionRadar = (EnemyPositionRadar)gameObject7.GetComponent("EnemyPositionRadar");
                distancia = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(gameObject7.GetComponent("EnemyPositionRadar"), "getDistancia", new object[0], typeof(MonoBehaviour)));
                if (enemyPositionRadar.isChasing)
                {
                    texture = blipChasing;
                }
            }
            drawBlip(gameObject7, texture);
        }
    }

    /// <summary>
    /// Runs only from Start, so a later screen resize keeps the old size and position.
    /// </summary>
    public void setMapLocation()
    {
        // The map is square and sized from the screen width alone. At 1280 px and 15%, it is
        // 192x192. The checked multiplication throws on int overflow.
        mapWidth = checked(Screen.width * mapSizePercent) / 100f;
        mapHeight = mapWidth;
        if (radarLocation == radarLocationValues.topLeft)
        {
            mapCenter = new Vector2(mapWidth / 2, mapHeight / 2);
        }
        else if (radarLocation == radarLocationValues.topCenter)
        {
            // Screen.width / 2 is integer division, so an odd width drops the half pixel: 1281
            // becomes 640.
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
            // mapCenterCustom is used only for the custom location and is taken as the map's
            // centre, not a corner.
            mapCenter = mapCenterCustom;
        }
    }

    /// <summary>
    /// Returns the distancia of the last enemy processed in the latest GUI pass.
    /// </summary>
    public float getDistanciaObject() => distancia;

    public void Main()
    {
    }

#pragma warning restore 1591
}
