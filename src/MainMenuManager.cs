/*
 * Holds two static GameObject slots; Start is empty, so nothing here assigns them.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
        public static GameObject LeaderBoard;
        public static GameObject Initials;      
         
        void Start()
        {   
                
        }     
}
