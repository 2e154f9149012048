/*
 * Shows the player's storage as a grid of slot scenes and keeps it in sync through two global
 * events. The first full-list event builds one slot per item, and later events find slots by child
 * position, so slot order has to match item index. DisplayStorage records the NPC being served and
 * shows the panel. Close hides it and reports that NPC's interaction as ended.
 */
using Godot;
using System.Collections.Generic;

/// <summary>
/// 存储面板组件，负责显示角色存储物品的界面
/// 管理角色存储系统的UI展示，包括物品显示、槽位管理和界面交互
/// 生成存储槽位UI元素，处理物品变化事件，管理界面的显示和隐藏状态
/// </summary>
public partial class StoragePanel : Control
{
	/// <summary> 存储槽位场景常量，用于批量生成存储槽位UI元素 </summary>
	private readonly PackedScene _storageSlotScene = ResourceLoader.Load<PackedScene>("res://user_interface/storage_panel/storage_slot/storage_slot.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);

	/// <summary> 音效播放器引用，用于播放存储面板的音效 </summary>
	private static SoundEffectPlayer _soundEffectPlayer;

	/// <summary> 当前对话的NPC标识符 </summary>
	private NpcIdentifier? _activeNpcIdentifier;
	
	/// <summary> 是否已经完成存储面板的初始化 </summary>
	private bool _initialized;
	
	/// <summary> 槽位容器引用，用于放置所有存储槽位的UI元素 </summary>
	[Export]
	private GridContainer _slotContainer;


	/// <summary>
	/// Godot的_Ready函数，组件创建完毕后立即执行
	/// 初始化音效播放器引用，订阅玩家存储变化相关事件
	/// </summary>
	public override void _Ready()
	{	
		// The field is static, so every panel shares it and only the first one to become ready
		// looks up the node.
		if (_soundEffectPlayer == null) _soundEffectPlayer = GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
		
		// These subscriptions are removed in _ExitTree, so the static events do not keep calling a
		// panel after it leaves the tree.
		Events.PlayerStorageChanged += OnPlayerStorageChanged;
		Events.PlayerStorageSlotsChanged += OnPlayerStorageSlotsChanged;
	}

	/// <summary>
	/// Godot的_ExitTree函数，组件从场景树中移除时执行
	/// 取消事件订阅，清理事件监听器
	/// </summary>
	public override void _ExitTree()
	{
		Events.PlayerStorageChanged -= OnPlayerStorageChanged;
		Events.PlayerStorageSlotsChanged -= OnPlayerStorageSlotsChanged;
	}

	/// <summary>
	/// 显示与指定NPC或对象的存储内容
	/// 保存当前对话NPC标识符并显示存储面板
	/// </summary>
	/// <param name="npcIdentifier">NPC或对象的标识符</param>
	public void DisplayStorage(NpcIdentifier npcIdentifier)
	{
		_activeNpcIdentifier = npcIdentifier;

		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.StorageOpen);
		Show();
	}

	/// <summary>
	/// 关闭存储面板
	/// 播放关闭音效，通知NPC对话结束，隐藏界面
	/// </summary>
	public void Close()
	{
		// The close sound plays only when the panel is visible, so calling Close on a hidden panel
		// stays silent.
		if (IsVisible()) _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.StorageClose);

		// Clearing the identifier after the event means repeated Close calls report the
		// interaction as ended only once.
		if (_activeNpcIdentifier.HasValue)
		{
			Events.InvokeNpcInteractionEnded(_activeNpcIdentifier.Value);
			_activeNpcIdentifier = null;
		}
		
		Hide();
	}

	/// <summary>
	/// 玩家存储变化事件处理回调
	/// 处理存储物品的完整更新，首次初始化时创建槽位UI，后续更新已有槽位的物品显示
	/// </summary>
	/// <param name="storageItems">完整的存储物品列表</param>
	private void OnPlayerStorageChanged(List<Item> storageItems)
	{
		if (_slotContainer == null) return;

		if (!_initialized)
		{
			for (int i = 0; i < storageItems.Count; ++i)
			{
				StorageSlot storageSlot = (StorageSlot)_storageSlotScene.Instantiate();
				// Index equals the child position, for example item 2 goes in the third child,
				// which the index-based lookups below rely on.
				storageSlot.Index = i;
				
				_slotContainer.AddChild(storageSlot);
				storageSlot.SetItem(storageItems[i]);
			}
			_initialized = true;
		}
		else
		{
			for (int i = 0; i < storageItems.Count; ++i)
			{
				StorageSlot storageSlot = _slotContainer.GetChildOrNull<StorageSlot>(i);
				// Once built, the grid never grows: if the list has more items than slots, the
				// loop stops at the first missing child.
				if (storageSlot == null) return;
				
				storageSlot.SetItem(storageItems[i]);
			}
		}
	}

	/// <summary>
	/// 玩家存储槽位变化事件处理回调
	/// 根据变化的槽位列表更新存储面板UI，仅更新指定槽位的物品显示
	/// </summary>
	/// <param name="slots">发生变化的存储槽位列表</param>
	private void OnPlayerStorageSlotsChanged(List<StorageModifiedSlot> slots)
	{
		if (_slotContainer == null) return;

		foreach (StorageModifiedSlot slot in slots)
		{
			StorageSlot storageSlot = _slotContainer.GetChildOrNull<StorageSlot>(slot.SlotIndex);
			// A missing slot ends the whole loop, so entries after it in the list are not applied.
			if (storageSlot == null) return;

			storageSlot.SetItem(slot.Item);
		}
	}

	/// <summary>
	/// 退出按钮按下事件处理回调
	/// 触发关闭存储面板的操作
	/// </summary>
	private void OnExitTabPressed() => Close();
}
