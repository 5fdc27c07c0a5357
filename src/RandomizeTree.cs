using UnityEngine;

/// <summary>
/// Enables a random leading run of children, up to all but one of them.
/// </summary>
public class RandomizeTree : MonoBehaviour
{
   public GameObject[] Trees;

   void Start()
   {
      // With 4 children, Range gives 0–3, so lastTree is -1 to 2 and between 0 and 3 children are
      // enabled.
      int lastTree = Random.Range(0,transform.childCount) - 1;
      for(int i=0;i<=lastTree;i++)
      {
          transform.GetChild(i).gameObject.SetActive(true);
      }
   }
}
