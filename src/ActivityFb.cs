/*
 * A MonoBehaviour whose Awake, Start, Update and OnInit methods all have empty bodies.
 */
using UnityEngine;
using Facebook;


public class ActivityFb : MonoBehaviour
{
    void Awake()
    {
      
    }
    void Start()
    {

    
    }
    void Update()
    {

    }
    void OnInit()
    {
       
    }
}
