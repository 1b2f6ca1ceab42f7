/*
 * Drives a wheel-collider car from on-screen touch pedals and one of three steering inputs, chosen
 * by the saved "Controls" preference. Each Update turns the touches into a drive direction and
 * brake torque, then works out engine RPM from wheel speed and gear. ShiftGears may change the
 * gear before sound pitch, drive torque and front steering are set. Steering comes from a Joystick
 * on the joystick texture, from device tilt, or from a wheel object found by name.
 */
using UnityEngine;

public class TouchCarAlternate : MonoBehaviour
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
	/// Drive direction from the pedals: 1 is forward, -1 is reverse, 0 is none or braking. It
	/// multiplies the motor torque.
	/// </summary>
	private int moveCar;
	public TouchCarAlternate()
	{
		this.EngineTorque = 200f;
		this.MaxEngineRPM = 200f;
		this.MinEngineRPM = 100f;
	}
	
	public void Awake()
	{
		// With multi-touch on, several fingers are reported at once, so a pedal and steering can
		// be held together.
		UnityEngine.Input.multiTouchEnabled = true;
	}
	
	public void Start()
	{
		UnityEngine.Vector3 centerOfMass = this.rigidbody.centerOfMass;
		// centerOfMass returns a Vector3 copy, so it is edited and written back. Its local y
		// becomes -1.5.
		centerOfMass.y = -1.5f;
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
			// The last matching touch wins. A finger that is down, still or sliding, presses the pedal
			// under it; a lifted one presses none.
			if(touch.phase == UnityEngine.TouchPhase.Began || touch.phase == UnityEngine.TouchPhase.Moved || touch.phase == UnityEngine.TouchPhase.Stationary)
			{
				// The pedals are tested in the order forward, brake, reverse, so a touch inside
				// overlapping rectangles takes the last one.
				if(this.forwardControl.GetScreenRect().Contains(touch.position))
				{
					this.moveCar = 1;
					this.FrontLeftWheel.brakeTorque = 0f;
					this.FrontRightWheel.brakeTorque = 0f;
					this.BackLeftWheel.brakeTorque = 0f;
					this.BackRightWheel.brakeTorque = 0f;
				}
				
				// Brake zeroes the drive and puts 50 on every wheel. Only forward or reverse clear
				// it, so the car stays braked after the finger lifts until one of them is pressed.
				if(this.brakeControl.GetScreenRect().Contains(touch.position))
				{
					this.moveCar = 0;
					this.FrontLeftWheel.brakeTorque = 50f;
					this.FrontRightWheel.brakeTorque = 50f;
					this.BackLeftWheel.brakeTorque = 50f;
					this.BackRightWheel.brakeTorque = 50f;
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
		
		// Drag rises with speed: 8 m/s gives 2.
		this.rigidbody.drag = this.rigidbody.velocity.magnitude / 4;
		// CurrentGear must be a valid index into GearRatio. An average wheel rpm of 60 with a
		// ratio of 2 gives 120.
		this.EngineRPM = (((this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) + this.BackRightWheel.rpm) + this.BackLeftWheel.rpm) / 4 * this.GearRatio[this.CurrentGear];
		this.ShiftGears();
		// Pitch runs from 0.4 at rest up to a cap of 1.5; 100 of 200 RPM gives 0.9.
		this.audio.pitch = UnityEngine.Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 0.4f;
		if(this.audio.pitch > 1.5f)
		{
			this.audio.pitch = 1.5f;
		}
		// With a ratio of 2 and forward held, each wheel gets 200 / 2 = 100. When moveCar is 0,
		// the wheels get no motor torque.
		this.FrontLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.moveCar;
		this.FrontRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.moveCar;
		this.BackRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.moveCar;
		this.BackLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.moveCar;
		if(this.control == 0)
		{
			// Joystick x is scaled by 35, so 0.5 steers 17.5 degrees.
			this.FrontLeftWheel.steerAngle = 35 * this.joystickControl.GetComponent<Joystick>().position.x;
			this.FrontRightWheel.steerAngle = 35 * this.joystickControl.GetComponent<Joystick>().position.x;
		}
		else if(this.control == 1)
		{
			// A tilt of 0.3 on x gives 30 degrees; 0.6 would give 60 and is clamped to 40. Both
			// wheels get the same value, so the paired checks act as one.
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
			// Looked up by name every frame; needs "steerwheel1" with elmevo6change whenever control
			// is 2. A finalangle of 360 gives 39.6 degrees.
			this.FrontLeftWheel.steerAngle = UnityEngine.GameObject.Find("steerwheel1").GetComponent<elmevo6change>().finalangle * 0.11f;
			this.FrontRightWheel.steerAngle = UnityEngine.GameObject.Find("steerwheel1").GetComponent<elmevo6change>().finalangle * 0.11f;
		}
	}
	
	/// <summary>
	/// Uses the EngineRPM set in Update, and only the front-left wheel for candidates. At or above
	/// the maximum, it takes the first index from 0 whose rpm times ratio is under the maximum. At
	/// or below the minimum, it takes the first index from the top above the minimum. With no match
	/// the gear stays. With ratios 3, 1.5 and 1 and rpm 80, the products are 240, 120 and 80, so
	/// both branches choose index 1.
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
