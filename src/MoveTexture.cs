/*
 * Scrolls a material's main texture every frame along u, along v or not at all by adding to a
 * stored UV offset.
 */
using UnityEngine;

public class MoveTexture : MonoBehaviour {

	public enum MoveDirection{u,v, none}

	public Material material;
  	public float moveSpeed = 1;
  	public MoveDirection movingDirection;
  	Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
  	string textureName = "_MainTex";
  
  	Vector2 uvOffset = Vector2.zero;
  	private int materialIndex;
  
  	void LateUpdate() 
  	{
  	
  		switch(movingDirection){
  			
  		 case MoveDirection.u:
  			uvAnimationRate = new Vector2(1.0f, 0.0f);
  			break;
  		 case MoveDirection.v:
  			uvAnimationRate = new Vector2(0f, 1.0f);
  			break;
  		 case MoveDirection.none:
  			uvAnimationRate = new Vector2( 0, 0);
  			break;
  		}
  		// The offset grows by moveSpeed per second on the chosen axis, e.g. 0.5 UV units after 0.5
  		// s at speed 1. With none, it stays where it is.
  		uvOffset += ( uvAnimationRate * Time.deltaTime * moveSpeed );
  		material.SetTextureOffset( textureName, uvOffset );
  		
  	}
}
