/*
 * Drives a wheel-collider car from on-screen touch pedals and one of three steering inputs picked
 * by the saved "Controls" preference. Each Update turns the touches into a drive direction and
 * brake torque, and averages the wheel speeds with the gear into an engine RPM. ShiftGears may
 * change the gear before sound pitch, motor torque and front steering are set. Steering reads a
 * Joystick on the joystick texture, the device tilt, or a wheel object found by name.
 */
using UnityEngine;

public class TouchCarController : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackRightWheel;
	public WheelCollider BackLeftWheel;
	public GUITexture joystickControl;
	public GUITexture forwardControl;
	public GUITexture reverseControl;
	public GUITexture brakeControl;
	
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque;
	public float MaxEngineRPM;
	public float MinEngineRPM;
	private float EngineRPM;
	public int control;
	/// <summary>
	/// Pedal direction, reset each frame: 1 is forward, -1 is reverse, 0 is idle or braking. It
	/// scales the motor torque.
	/// </summary>
	private int moveCar;
	public TouchCarController()
	{
		this.EngineTorque = 200f;
		this.MaxEngineRPM = 200f;
		this.MinEngineRPM = 100f;
	}
	
	public void Awake()
	{
		// Multi-touch reports every finger at once, so a pedal and steering can be used together.
		UnityEngine.Input.multiTouchEnabled = true;
	}
	
	public void Start()
	{
		UnityEngine.Vector3 centerOfMass = this.rigidbody.centerOfMass;
		// The Vector3 is a copy, so it is written back; the local y of the centre of mass becomes
		// 1.
		centerOfMass.y = 1f;
		this.rigidbody.centerOfMass = centerOfMass;
		// 0 selects the joystick, 1 selects tilt and 2 selects the wheel object. Any other value
		// never sets steerAngle.
		this.control = UnityEngine.PlayerPrefs.GetInt("Controls", 0);
	}
	
	public void Update()
	{
		// Drive comes afresh each frame from the pedals held, so a steering finger leaves it alone
		// and with no touches the car coasts; brake torque stays as last set.
		this.moveCar = 0;
		for(int i = 0; i < UnityEngine.Input.touchCount; i++)
		{
			UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
			// Touches are handled in order and each may overwrite moveCar, so the last matching
			// touch wins. A finger that is down, still or sliding, presses the pedal under it; a lifted
			// one presses none.
			if(touch.phase == UnityEngine.TouchPhase.Began || touch.phase == UnityEngine.TouchPhase.Moved || touch.phase == UnityEngine.TouchPhase.Stationary)
			{
				// Within one touch, forward, brake and reverse are tested in turn, so overlapping
				// rectangles resolve to the last one.
				if(this.forwardControl.GetScreenRect().Contains(touch.position))
				{
					this.moveCar = 1;
					this.FrontLeftWheel.brakeTorque = 0f;
					this.FrontRightWheel.brakeTorque = 0f;
					this.BackLeftWheel.brakeTorque = 0f;
					this.BackRightWheel.brakeTorque = 0f;
				}
				
				// Braking puts 70 on every wheel. Only forward or reverse reset it to zero, so it
				// keeps acting after the finger lifts.
				if(this.brakeControl.GetScreenRect().Contains(touch.position))
				{
					this.moveCar = 0;
					this.FrontLeftWheel.brakeTorque = 70f;
					this.FrontRightWheel.brakeTorque = 70f;
					this.BackLeftWheel.brakeTorque = 70f;
					this.BackRightWheel.brakeTorque = 70f;
				}
				
				if(this.reverseControl.GetScreenRect().Contains(touch.position))
				{
					this.moveCar = -1;
					this.FrontLeftWheel.brakeTorque = 0f;
					this.FrontRightWheel.brakeTorque = 0f;
					this.BackLeftWheel.brakeTorque = 0f;
					this.BackRightWheel.brakeTorque = 0f;
				}
			}
		}
		
		// Drag grows with speed: 9 m/s gives 3.
		this.rigidbody.drag = this.rigidbody.velocity.magnitude / 3;
		// CurrentGear must be a valid index into GearRatio. Wheels at 40, 40, 60 and 60 rpm with a
		// ratio of 2 give 100.
		this.EngineRPM = (((this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) + this.BackRightWheel.rpm) + this.BackLeftWheel.rpm) / 4 * this.GearRatio[this.CurrentGear];
		this.ShiftGears();
		// Pitch is 0.2 at rest and capped at 1.2; 150 of 200 RPM gives 0.95.
		this.audio.pitch = UnityEngine.Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 0.2f;
		if(this.audio.pitch > 1.2f)
		{
			this.audio.pitch = 1.2f;
		}
		// With a ratio of 4 and reverse held, each wheel gets 200 / 4 * -1 = -50.
		this.FrontLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.moveCar;
		this.FrontRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.moveCar;
		this.BackRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.moveCar;
		this.BackLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.moveCar;
		if(this.control == 0)
		{
			// Joystick x is scaled by 30, so 0.5 steers 15 degrees.
			this.FrontLeftWheel.steerAngle = 30 * this.joystickControl.GetComponent<Joystick>().position.x;
			this.FrontRightWheel.steerAngle = 30 * this.joystickControl.GetComponent<Joystick>().position.x;
		}
		else if(this.control == 1)
		{
			// A tilt of 0.25 gives 25 degrees; -0.7 gives -70, which is clamped to -40. Both
			// wheels hold the same value, so the paired tests act as one.
			this.FrontLeftWheel.steerAngle = UnityEngine.Input.acceleration.x * 100;
			this.FrontRightWheel.steerAngle = UnityEngine.Input.acceleration.x * 100;
			if(this.FrontLeftWheel.steerAngle > 40f && this.FrontRightWheel.steerAngle > 40f)
			{
				this.FrontLeftWheel.steerAngle = 40f;
				this.FrontRightWheel.steerAngle = 40f;
			}
			if(this.FrontLeftWheel.steerAngle < -40f && this.FrontRightWheel.steerAngle < -40f)
			{
				this.FrontLeftWheel.steerAngle = -40f;
				this.FrontRightWheel.steerAngle = -40f;
			}
		}
		else if(this.control == 2)
		{
			// Needs an object named "steerwheel1" with elmevo6change in the scene whenever control
			// is 2. A finalangle of 360 gives 30.6 degrees.
			this.FrontLeftWheel.steerAngle = UnityEngine.GameObject.Find("steerwheel1").GetComponent<elmevo6change>().finalangle * 0.085f;
			this.FrontRightWheel.steerAngle = UnityEngine.GameObject.Find("steerwheel1").GetComponent<elmevo6change>().finalangle * 0.085f;
		}
	}
	
	/// <summary>
	/// Works from the EngineRPM set in Update but scores candidates with the front-left wheel only.
	/// At or above the maximum, it picks the first index from 0 whose product is under the maximum.
	/// At or below the minimum, it picks the first index from the top whose product is above the
	/// minimum. With no match the gear stays. With ratios 5, 2.5 and 1 and rpm 50, the products are
	/// 250, 125 and 50, so either branch selects index 1.
	/// </summary>
	public void ShiftGears()
	{
		int appropriateGear;
		if(this.EngineRPM >= this.MaxEngineRPM)
		{
			appropriateGear = this.CurrentGear;
			for(int i = 0; i < this.GearRatio.Length; i++)
			{
				if(this.FrontLeftWheel.rpm * this.GearRatio[i] < this.MaxEngineRPM)
				{
					appropriateGear = i;
					break;
				}
			}
			this.CurrentGear = appropriateGear;
		}
		
		if(this.EngineRPM <= this.MinEngineRPM)
		{
			appropriateGear = this.CurrentGear;
			for(int j = this.GearRatio.Length - 1; j >= 0; j--)
			{
				if(this.FrontLeftWheel.rpm * this.GearRatio[j] > this.MinEngineRPM)
				{
					appropriateGear = j;
					break;
				}
			}
			this.CurrentGear = appropriateGear;
		}
	}
}
