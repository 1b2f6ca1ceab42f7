/*
 * Drives a wheel-collider car from the keyboard's Vertical and Horizontal axes. Each Update works
 * out an engine RPM from the wheels and the current gear, and ShiftGears picks a new gear from it.
 * The gear then sets the engine sound pitch, the drive torque on all four wheels and the front
 * steering. Escape loads level 0 and resets the Score timer.
 */
using UnityEngine;

public class KeyboardCarController : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackRightWheel;
	public WheelCollider BackLeftWheel;
	public Score score;
	
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque;
	public float MaxEngineRPM;
	public float MinEngineRPM;
	/// <summary>
	/// Average wheel rpm times the current gear ratio. Update writes it and ShiftGears reads it.
	/// </summary>
	private float EngineRPM;
	public KeyboardCarController()
	{
		this.EngineTorque = 200f;
		this.MaxEngineRPM = 200f;
		this.MinEngineRPM = 100f;
	}
	
	public void Start()
	{
		// centerOfMass returns a Vector3 copy, so it is edited and then written back. Only its
		// local y changes, to -1.
		UnityEngine.Vector3 centerOfMass = this.rigidbody.centerOfMass;
		centerOfMass.y = -1f;
		this.rigidbody.centerOfMass = centerOfMass;
	}
	
	public void Update()
	{
		if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
		{
			Score.minutes = 0;
			Score.seconds = 0;
			// Time scale carries over to the next level, so any pause is undone before leaving.
			UnityEngine.Time.timeScale = 1f;
			UnityEngine.Application.LoadLevel(0);
			Score.resetTimer();
		}
		// Drag grows with speed: at 10 m/s it is 4.
		this.rigidbody.drag = this.rigidbody.velocity.magnitude / 2.5f;
		// CurrentGear must be a valid index into GearRatio. With wheels at 50, 50, 60 and 60 rpm
		// and a ratio of 2, this gives 110.
		this.EngineRPM = (((this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) + this.BackRightWheel.rpm) + this.BackLeftWheel.rpm) / 4 * this.GearRatio[this.CurrentGear];
		this.ShiftGears();
		// Pitch is 0.4 at rest and is capped at 1.5; 150 of 200 RPM gives 1.15.
		this.audio.pitch = UnityEngine.Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 0.4f;
		if(this.audio.pitch > 1.5f)
		{
			this.audio.pitch = 1.5f;
		}
		// A lower ratio gives more torque: 200 over a ratio of 2 at full throttle is 100 per
		// wheel. The sign follows the axis.
		this.FrontLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * UnityEngine.Input.GetAxis("Vertical");
		this.FrontRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * UnityEngine.Input.GetAxis("Vertical");
		this.BackRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * UnityEngine.Input.GetAxis("Vertical");
		this.BackLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * UnityEngine.Input.GetAxis("Vertical");
		this.FrontLeftWheel.steerAngle = 30f * UnityEngine.Input.GetAxis("Horizontal");
		this.FrontRightWheel.steerAngle = 30f * UnityEngine.Input.GetAxis("Horizontal");
	}
	
	/// <summary>
	/// At or above the maximum RPM, this takes the first gear from index 0 up whose front-left rpm
	/// times ratio is under the maximum. At or below the minimum, it takes the first gear from the
	/// top that lands above the minimum. With no match the gear stays. With ratios 4, 2, 1 and
	/// front-left rpm 60, the products are 240, 120, 60, so either branch picks index 1.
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
