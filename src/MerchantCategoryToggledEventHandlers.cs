/*
 * Callback signatures for two category toggles, each receiving the toggle's new on state.
 */
using Godot;
using Godot.Collections;

public delegate void WeaponsCategoryToggledEventHandler(bool toggledOn);
public delegate void TopsCategoryToggledEventHandler(bool toggledOn);
