/*
 * Records a physics-driven run of this body and replays it as a ghost. StartRecord resets the body
 * to the origin, pushes it forward each physics step, and has a Synchronizer sample GetFrame every
 * _recordInterval seconds. After _testDuration seconds, WaitEndRecord stops recording and logs the
 * ghost's size under three encodings. StartPlay needs a finished recording: it feeds the replay's
 * frames into ApplyGhostFrame with the body kinematic.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;

using Game.Ghost;

using TelvoRia.Unity;
using TelvoRia;

[RequireComponent(typeof(Rigidbody))]
public class TestGhost : MonoBehaviour
{
    [SerializeField]
    private float _acceleration = 50;
    [SerializeField]
    private float _testDuration = 5.0f;
    [SerializeField]
    private float _recordInterval = 0.1f;

    /// <summary>
    /// These flags only gate the per-step work in FixedUpdate.
    /// </summary>
    private bool _record;
    private bool _play;

    private Rigidbody _rigidbody;
    private Synchronizer _synchronizer;

    private void Start()
    {
        _rigidbody = GetComponent<Rigidbody>();
    }

    public void StartRecord()
    {
        transform.position = Vector3.zero;
        _record = true;
        enabled = true;
        
        // Cancels an earlier WaitEndRecord so an old timer cannot end this new recording early.
        StopAllCoroutines();
        if (_synchronizer != null)
            Synchronizer.DestroySynchronizer(_synchronizer);

        _synchronizer = Synchronizer.CreateSynchronizer(_recordInterval, new RecordProperties(0, "foobar", "test", "johndoe", 0));
        _synchronizer.SetProvider(GetFrame);
        _synchronizer.enabled = true;

        // The body must be non-kinematic for AddForce in FixedUpdate to move it.
        _rigidbody.isKinematic = false;

        // start a timer to stop the test
        StartCoroutine(WaitEndRecord());
    }

    public void StartPlay()
    {
        // _synchronizer is only assigned in StartRecord, so that must run first.
        var player = _synchronizer.GetReplay();
        if (player == null)
        {
            UnityEngine.Debug.LogWarning("no replay found");
            return;
        }

        transform.position = Vector3.zero;
        _play = true;
        enabled = true;

        _synchronizer.AddModifier("replay", player, ApplyGhostFrame);
        _synchronizer.enabled = true;

        // Kinematic, so physics does not move the body between frames that ApplyGhostFrame sets.
        _rigidbody.isKinematic = true;

        player.EndAction = delegate()
        {
            UnityEngine.Debug.Log("end of test");
            _play = false;
            enabled = false;
            _synchronizer.enabled = false;
        };
    }

    private IEnumerator WaitEndRecord()
    {
        yield return new WaitForSeconds(_testDuration);

        _record = false;
        enabled = false;
        _rigidbody.isKinematic = true;
        _synchronizer.enabled = false;

        Stopwatch sw = Stopwatch.StartNew();
        int len = _synchronizer.GetGhost().SerializeToString().Length;
        UnityEngine.Debug.Log("ghost length (str-compress):" + len + " duration:" + sw.ElapsedMilliseconds);

        sw = Stopwatch.StartNew();
        len = _synchronizer.GetGhost().SerializeToRaw().Length;
        UnityEngine.Debug.Log("ghost length (raw):" + len + " duration:" + sw.ElapsedMilliseconds);

        sw = Stopwatch.StartNew();
        // The timing covers both raw serialization and LZF compression.
        len = CompressLZFHelper.CompressBytes(_synchronizer.GetGhost().SerializeToRaw()).Length;
        UnityEngine.Debug.Log("ghost length (raw-compress):" + len + " duration:" + sw.ElapsedMilliseconds);
    }

    private void FixedUpdate()
    {
        if (_record)
        {
            DrawLine.Add(transform.position, transform.position + (Vector3.right * 5), "default", Color.green);
            // Acceleration mode ignores mass. At 50, and with no drag, speed reaches 250 after the
            // default 5 seconds.
            _rigidbody.AddForce(transform.forward * _acceleration, ForceMode.Acceleration);
        }

        if( _play)
        {
            DrawLine.Add(transform.position, transform.position + (Vector3.left * 5), "default", Color.red);
        }
    }

    public void ApplyGhostFrame(FrameProperties frame)
    {
        // Height is pinned to 0, and the recorded yaw is not applied.
        transform.position = new Vector3(frame.PositionX, 0.0f, frame.PositionZ);
    }

    public FrameProperties GetFrame()
    {
        return new FrameProperties(transform.position.x, transform.position.z, transform.eulerAngles.y, 0);
    }
}
