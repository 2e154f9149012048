using Godot;

/// <summary> A life bar for enemies or bosses.
/// Boss life bars will always be shown.
/// Listens for enemy life visibility toggles and updates visibility accordingly. </summary>
public partial class EnemyLifeBar : ProgressBar
{
	/// <summary>
	/// Set by the first Update that changes a value; until then the bar stays hidden and ignores
	/// visibility toggles.
	/// </summary>
	private bool _initialized;

	// configured on Initialize
	bool _isBoss;

	// used to avoid unnecessary updates to the progress bar for enemy life bars
	int? _maxLife;
	int? _life;

	public override void _EnterTree()
	{
		Hide();
		SetZIndex((int)EntityZIndex.EnemyNameAndLife);
		// Removed in _ExitTree so the event stops reaching bars outside the tree.
		Events.EnemyLifeVisibleChanged += OnEnemyLifeVisibleChanged;
	}

	public override void _ExitTree()
	{
		Events.EnemyLifeVisibleChanged -= OnEnemyLifeVisibleChanged;
	}

	/// <summary> Initialize the progress bar. Should be called immediately after instantiation. </summary>
	public void Initialize(int maxLife, int life, bool isBoss)
	{
		SetMax(maxLife);
		SetValue(life);

		_maxLife = maxLife;
		_life = life;

		_isBoss = isBoss;
	}

	/// <summary> Update the progress bar. If it's the first time, it will be initialized. Otherwise it will only be
	/// updated if the value has changed, so it's possible to call this every physics frame.</summary>
	public void Update(int maxLife, int life)
	{
		// Initialize stores the starting values, so the bar first appears only once life or max
		// actually changes.
		if (maxLife == _maxLife && life == _life)
		{
			return; // nothing to update
		}

		SetMax(maxLife);
		SetValue(life);

		_maxLife = maxLife;
		_life = life;

		if (!_initialized)
		{
			if (_isBoss || Enemies.EnemyLifeVisible)
			{
				Show();
			}
			_initialized = true;
		}
	}

	void OnEnemyLifeVisibleChanged(bool visible)
	{
		if (_isBoss || !_initialized)
		{
			return; // boss bars are always shown, uninitialized bars should not be shown
		}

		SetVisible(visible);
	}
}
