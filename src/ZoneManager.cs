/*
 * Caches the world-space renderer bounds of the gaming zone and four edge creation zones once in
 * Awake. Bounds is a struct, so these are snapshots that do not follow later moves or scaling of
 * those objects.
 */
using UnityEngine;


public class ZoneManager : MonoBehaviour
{
    public Bounds m_boundsGamingZone;

    public Bounds m_boundsLeftDotCreateZone;
    public Bounds m_boundsRightDotCreateZone;
    public Bounds m_boundsTopDotCreateZone;
    public Bounds m_boundsBottomDotCreateZone;

    void Awake()
    {
        m_boundsGamingZone = GameObject.Find("GamingZone").GetComponent<Renderer>().bounds;

        m_boundsLeftDotCreateZone = GameObject.Find("LeftDotCreateZone").GetComponent<Renderer>().bounds;
        m_boundsRightDotCreateZone = GameObject.Find("RightDotCreateZone").GetComponent<Renderer>().bounds;
        m_boundsTopDotCreateZone = GameObject.Find("TopDotCreateZone").GetComponent<Renderer>().bounds;
        m_boundsBottomDotCreateZone = GameObject.Find("BottomDotCreateZone").GetComponent<Renderer>().bounds;
    }
}
