/*
 * Six named options with no explicit values, so they count up from zero.
 */
using UnityEngine;

public enum levelt{	
	west,
	east,
	random,
	rode,
	tree,
	stated
}
