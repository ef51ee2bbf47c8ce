/*
 * Tail segment component; its grid indices come from BasicObject.
 */
using UnityEngine;

public class SnakeTail : BasicObject {
     
}
