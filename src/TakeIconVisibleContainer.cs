using System.Collections.Generic;
using UnityEngine;

public class TakeIconVisibleContainer : MonoBehaviour
{
    public List<string> TakeIconVisibleList = new List<string>();
}
