/*
 * Animates the level-complete row of levels in and out. The constructor finds the main line, gold
 * line, levels root and gold level by child name, and wraps each of them in a move transition. It
 * also gives every level a scale transition and an alpha transition for its medal panel. Reset
 * snaps everything to the state that MoveIn starts from, so call it before each MoveIn. It also
 * restores the gold line alpha and gold level activation that MoveOut's callbacks change. MoveOut
 * and MoveOutToLevelSelect are the two exits: one focuses a chosen level, the other slides the
 * whole row to a target position.
 */
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using Scripts.Core.Tools.UIShapes;

public class LevelCompleteLevelsTransition
{
    const float MAIN_LINE_OUT = 700f;
    const float GOLD_LINE_OUT = 53f;
    const float LEVELS_OUT = 600f;
    const float GOLD_LEVEL_OUT = 80f;

    LevelCompleteLevel m_goldLevel;
    UILine m_goldLine;
    List<LevelCompleteLevel> m_levels;
    RectTransform m_levelsMoveRoot;
    MoveTransition m_mainLine;
    MoveTransition m_goldLineTransition;
    MoveTransition m_levelsMoveTransition;
    MoveTransition m_goldLevelTransition;
    List<ScaleTransition> m_levelScaleTransitions;
    List<AlphaTransition> m_levelAlphaTransitions;

    /// <summary>
    /// The three transition lists are built from levels.Levels in the same order, so index i in
    /// each list refers to the same level.
    /// </summary>
    public LevelCompleteLevelsTransition(LevelCompleteLevels levels)
    {
        var mainLineGo = levels.gameObject.FindChild("Line", false);
        var mainLine = mainLineGo.GetComponent<UILine>();
        m_goldLine = levels.gameObject.FindChild("GoldLine", true).GetComponent<UILine>();
        var levelsRoot = levels.gameObject.FindChild("Levels", false);
        m_levelsMoveRoot = levelsRoot.GetComponent<RectTransform>();
        m_goldLevel = levels.gameObject.FindChild("Level5", true).GetComponent<LevelCompleteLevel>();

        m_mainLine = new MoveTransition(mainLine, 0f, MAIN_LINE_OUT, true);
        m_goldLineTransition = new MoveTransition(m_goldLine, GOLD_LINE_OUT, 0f, true);

        m_levelsMoveTransition = new MoveTransition(m_levelsMoveRoot, 0f, LEVELS_OUT, true);
        m_goldLevelTransition = new MoveTransition(m_goldLevel.GetComponent<RectTransform>(), GOLD_LEVEL_OUT, 0f, true);

        m_levelScaleTransitions = levels.Levels
            .Select(level => new ScaleTransition(level.GetComponent<RectTransform>(), 0f))
            .ToList();

        m_levelAlphaTransitions = levels.Levels
            .Select(level => new AlphaTransition(level.MedalPanel.GetComponent<CanvasGroup>(), -1f))
            .ToList();

        m_levels = levels.Levels.ToList();
    }

    /// <summary>
    /// Lines and levels are placed at their out offsets, while each level's scale and medal alpha
    /// are set to their in values.
    /// </summary>
    public void Reset()
    {
        m_mainLine.SetOut();
        m_goldLineTransition.SetOut();
        m_levelsMoveTransition.SetOut();
        m_goldLevelTransition.SetOut();

        m_goldLine.SetAlpha(1f);
        m_levelScaleTransitions.ForEach(transition => transition.SetIn());
        m_levelAlphaTransitions.ForEach(transition => transition.SetIn());
        m_goldLevel.gameObject.SetActive(true);
    }

    /// <summary>
    /// With duration 1 and delay 0, the levels slide in from 0 to 0.5 and the main line from 0.5 to
    /// 1. The gold line and gold level arrive from 0.75 to 1.
    /// </summary>
    public void MoveIn(float duration, float delay, Action onComplete)
    {
        m_mainLine.MoveIn(duration / 2f, delay + duration / 2f, null, Ease.OutQuad);
        m_levelsMoveTransition.MoveIn(duration / 2f, delay, null, Ease.OutQuad);
        // The gold pieces stay out unless the gold level was unlocked at level start or the debug
        // option allows locked levels.
        if (!m_goldLevel.LockedAtLevelStart || SROptions.Current.LockedLevelsCanBeAccessed)
        {
            m_goldLineTransition.MoveIn(duration / 4f, delay + (duration * 3f) / 4f, null, Ease.OutQuad);
            m_goldLevelTransition.MoveIn(duration / 4f, delay + (duration * 3f) / 4f, null, Ease.OutQuad);
        }
        // onComplete runs on a timer at delay + duration, not from any tween callback.
        Timer.DelayedCall(delay + duration, onComplete);
    }

    /// <summary>
    /// With duration 1, the main line leaves from 0 to 0.75 and the gold line from 0 to 0.25, then
    /// it is hidden. Medal panels fade from 0.25 to 0.75, and the other levels scale out from 0.25
    /// to 1.
    /// </summary>
    public void MoveOut(float duration, LevelCompleteLevel levelToTransitionTo, RectTransform introScreenCircle, float delay)
    {
        m_mainLine.MoveOut(duration / 4f * 3f, 0f, null, Ease.OutQuad);
        m_goldLineTransition.MoveOut(duration / 4f, 0f, () => m_goldLine.SetAlpha(0f), Ease.OutQuad);

        // If the chosen level is the gold level, it stays active and in place.
        if (levelToTransitionTo != m_goldLevel)
        {
            m_goldLevelTransition.MoveOut(duration / 4f, 0f, () => m_goldLevel.gameObject.SetActive(false), Ease.OutQuad);
        }

        m_levelAlphaTransitions.ForEach(transition => transition.MoveOut(duration / 2f, duration / 4f, null, Ease.OutQuad));

        var levelToTransitionToRt = levelToTransitionTo.GetComponent<RectTransform>();
        foreach (var transition in m_levelScaleTransitions)
        {
            // The chosen level is matched by its RectTransform, so it keeps its scale.
            if (transition.TransitioningTransform != levelToTransitionToRt)
            {
                transition.MoveOut(duration / 4f * 3f, duration / 4f, null, Ease.OutQuad);
            }
        }

        // Every level runs its cursor animation, the chosen one included.
        m_levels.ForEach(level => level.CompleteCursorAnim(duration));
    }

    public void MoveOutToLevelSelect(float duration, Vector2 targetPos, CanvasScaler canvasScaler, Action onComplete)
    {
        // Move back the main line
        m_mainLine.MoveOut(duration * 0.3f, 0f, null, Ease.OutQuad);

        // Move the levels
        var levelsCanvasSpacePos = m_levelsMoveRoot.CanvasSpacePosition(canvasScaler);
        // The offset is first taken in canvas space, then turned into world space by the canvas
        // scaler's transform. It is then turned into the parent's local space so that it can be
        // added to anchoredPosition.
        var diff = targetPos - levelsCanvasSpacePos;
        diff = canvasScaler.transform.TransformVector(diff);
        diff = m_levelsMoveRoot.parent.transform.InverseTransformVector(diff);

        // The levels move after the main line's 0.3 share, over the remaining 0.7 of duration.
        // onComplete is invoked directly and must not be null.
        m_levelsMoveRoot.DOAnchorPos(m_levelsMoveRoot.anchoredPosition + diff, duration * 0.7f)
        .SetDelay(duration * 0.3f)
        .SetEase(Ease.OutQuad)
        .OnComplete(() => onComplete.Invoke());
    }
}
