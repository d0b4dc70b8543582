/*
 * Base MonoBehaviour exposing empty virtual Unity lifecycle methods for scene subclasses.
 */
using UnityEngine;
public class SceneBase : MonoBehaviour
{
	protected virtual void Awake()
	{

	}
	
	protected virtual void Start()
	{


	}
	
	
	protected virtual void Update()
	{
		
	}
	
	protected virtual void OnDestroy()
	{
		
	}
}
