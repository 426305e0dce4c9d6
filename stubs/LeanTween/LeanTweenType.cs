// Replacement for LeanTween's LeanTweenType: every tween here is linear.
public enum LeanTweenType { linear }
