using Godot;

/// <summary>
/// Scrolls UV coordinates in fixed 0.1 increments at a controllable rate.
/// Performance: Call SetProcess(false) when effect is not needed.
/// </summary>
public partial class FogWater : MeshInstance3D
{
	/// <summary>
	/// Speed of UV scrolling in units per second.
	/// </summary>
	[Export]
	public float ScrollSpeed { get; set; } = 0.1f;

	/// <summary>
	/// Fixed increment size for UV scrolling.
	/// </summary>
	[Export]
	public float IncrementSize { get; set; } = 0.1f;

	private float _uvOffset = 0.0f;
	private float _timeAccumulator = 0.0f;
	/// <summary>
	/// Computed once in _Ready, so later changes to ScrollSpeed or IncrementSize do not alter the
	/// timing.
	/// </summary>
	private float _incrementDuration;

	public override void _Ready()
	{
		// Calculate how long each 0.1 increment should take
		_incrementDuration = IncrementSize / ScrollSpeed;
	}

	public override void _Process(double delta)
	{
		_timeAccumulator += (float)delta;
		
		// Check if enough time has passed for the next increment
		if (_timeAccumulator >= _incrementDuration)
		{
			// Apply increments - could be multiple if delta is large
			int incrementsToApply = Mathf.FloorToInt(_timeAccumulator / _incrementDuration);
			_uvOffset += incrementsToApply * IncrementSize;
			// Subtracting whole increments instead of zeroing keeps leftover time, so the average
			// rate stays ScrollSpeed even when frames arrive unevenly.
			_timeAccumulator -= incrementsToApply * _incrementDuration;
			
			// Wrap UV offset to prevent precision issues
			if (_uvOffset >= 1.0f)
			{
				_uvOffset = Mathf.PosMod(_uvOffset, 1.0f);
			}
			UpdateUVOffset();
		}
	}

	private void UpdateUVOffset()
	{
		var surfaceMaterial = Mesh.SurfaceGetMaterial(0);
		// Each call duplicates both material and mesh, so this instance stops sharing them with
		// others using the same mesh.
		var material = (ShaderMaterial)surfaceMaterial.Duplicate();
		
		// Set the UV offset parameter
		material.SetShaderParameter("uv_offset_y", _uvOffset);
		
		// Create a duplicate of the mesh to avoid modifying shared resources
		var mesh = (ArrayMesh)Mesh.Duplicate();
		mesh.SurfaceSetMaterial(0, material);
		Mesh = mesh;
		Mesh.SurfaceSetMaterial(0, material);
	}

	/// <summary>
	/// Manually trigger a single UV increment (for testing or manual control)
	/// </summary>
	public void ApplySingleIncrement()
	{
		_uvOffset += IncrementSize;
		if (_uvOffset >= 1.0f)
		{
			_uvOffset = Mathf.PosMod(_uvOffset, 1.0f);
		}
		UpdateUVOffset();
	}

	/// <summary>
	/// Reset UV offset to zero
	/// </summary>
	public void ResetUVOffset()
	{
		_uvOffset = 0.0f;
		_timeAccumulator = 0.0f;
		UpdateUVOffset();
	}
}
