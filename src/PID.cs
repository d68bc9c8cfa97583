/*
 * A PID controller as a Unity component: the caller passes in the current error and the elapsed
 * time, and gets back a clamped correction. Every GetOutput method runs the same step. It stores
 * the error, adds it to a running integral, takes its rate of change since the previous call, and
 * returns the gain-weighted sum limited to plus or minus outPutLimit. All of them read and write
 * the same totalError and lastError fields, so each call, whichever method is used, advances one
 * shared controller state.
 */
using UnityEngine;
public class PID : MonoBehaviour {
public string name;
/// <summary>
/// Gains for the proportional, integral and derivative terms. Ki defaults to zero, so the
/// accumulated error contributes nothing until it is set.
/// </summary>
public float Kp = 1.0f;
public float Ki;
public float Kd = 0.1f;
/// <summary>
/// Symmetric bound on the returned value. At its default of zero, Mathf.Clamp(x, -0, 0) makes every
/// output zero.
/// </summary>
public float outPutLimit;

float error;
float totalError; //total accumulative error
float derivError; //derivative Error  
/// <summary>
/// Starts at zero, so the first call treats the whole current error as a jump from zero and can
/// return a large derivative term.
/// </summary>
float lastError;

/// <summary>
/// Performs one controller step. deltaTime is the time since the previous call, and the result
/// depends on every earlier call to any of these methods through totalError and lastError.
/// </summary>
public float GetOutputAlt1(float currentError, float deltaTime)
{
error = currentError;
// Rectangle-rule integral: the error times the step length. The clamp on the return value does not
// limit this sum, so it keeps growing while the error keeps one sign.
totalError += error * deltaTime;
// Difference quotient against the previous error. deltaTime must be nonzero, since at zero the
// float division yields infinity or NaN.
derivError = (error - lastError) / deltaTime;
lastError = currentError;
// Example: Kp=1, Ki=0, Kd=0.1, outPutLimit=10, first call with error 2 and deltaTime 0.02.
// totalError becomes 0.04 and derivError becomes 100, so the sum is 2 + 0 + 10 = 12, which is
// clamped to 10.
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt2(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt3(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt4(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt5(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt6(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt7(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt8(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt9(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt10(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt11(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt12(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt13(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt14(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

/// <summary>
/// Same step as the numbered variants, on the same fields. Calling this and another variant in one
/// frame adds that error to totalError twice, and makes the second call's derivative zero when both
/// get the same error.
/// </summary>
public float GetOutput(float currentError, float deltaTime)
{
error = currentError;
// The running sum persists across frames, and no shown method resets it.
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt15(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt16(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt17(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt18(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt19(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt20(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt21(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt22(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt23(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

public float GetOutputAlt24(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}

/// <summary>
/// Same step on the shared state. Its result equals that of any other variant given the same prior
/// calls.
/// </summary>
public float GetOutputAlt25(float currentError, float deltaTime)
{
error = currentError;
totalError += error * deltaTime;
derivError = (error - lastError) / deltaTime;
lastError = currentError;
// The output stays within the limit, but totalError and lastError keep the unclamped values.
return Mathf.Clamp(error * Kp + totalError * Ki + derivError * Kd, -outPutLimit, outPutLimit);
}
}
