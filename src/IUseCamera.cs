/*
 * Contract for setting the render camera, with a parameterless SetCamera, a SetCamera that takes a
 * Camera, and a property.
 */
using UnityEngine;

public interface IUseCamera
{
	void SetCamera();
	void SetCamera( Camera c );
	Camera RenderCamera { get; set; }
}
