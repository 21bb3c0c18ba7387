/*
 * Declares a callback type that takes all its arguments as one object array.
 */
using UnityEngine;

public delegate void CALLBACK(object[] args);
