/*
 * Start and Update are empty, so it does nothing while running.
 */
using UnityEngine;

public class DriveTrain : MonoBehaviour {
  
  void Start () {

  }

  void Update () {

  }
}
