/*
 * Builds a camera fly-in animation, steps that animation once per render tick, and manages the
 * Direct3D9 device through loss, reset and disposal. A background thread runs RenderLoop. That
 * loop marshals OnRender onto the control through InvokeOnControl, sleeping 10 ms between ticks
 * while work remains, or blocks on renderEvent until UpdateScene signals it. OnRender eases each
 * tween step from its own keyframe toward its Next step's keyframe, advances the frame counter
 * from elapsed ticks, then draws. Any drawing failure goes to HandleDeviceLost, which may call
 * ResetDevice. Resource work is serialised on layoutState, and animation state on dataContext.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using SlimDX;
using SlimDX.Direct3D9;

using Dranefen.General;

using App.Showroom.Inventory;
using App.Showroom.Shelves;
using App.Showroom.Tweens;

namespace Dranefen.Showroom
{
	public partial class ShowroomBase : Control, ITextureManager
	{
		/// <summary>
		/// Sets up a registry with quartic easing and speed 4, then builds a camera and two frames.
		/// At time 0 the camera position tweens from z = 80 toward the z = 10 keyframe held by the
		/// frame at time 25, while the target stays at the origin.
		/// </summary>
		private void AnimateCamera()
		{
			sceneHost	= new ShelfCollection();

			ItemRegistry Data = new ItemRegistry();
			Data.activeTween	= Tween.TweenType.Quartic;
			Data.counter		= 4;
			AddSceneToShelves(sceneHost, Data);

			// Creating the main camera
			Camera MainCamera;
			MainCamera = new Camera();
			// 0.7853982 radians is π/4, a 45 degree field of view.
			SetCameraFov(MainCamera, 0.7853982f);
			// Uses float division, so a zero Height yields an infinite aspect ratio rather than an
			// exception.
			SetCameraAspectRatio(MainCamera, (float)this.Width / (float)Height);

			MainCamera.NearPlaneZ	= 1.0f;
			MainCamera.FarPlaneZ	= 10000.0f;

			SetItemPosition(MainCamera.UpItem, new Vector3(0.0f, 1.0f, 0.0f));


			// Camera motion
			MainCamera.SwingBaseDefinition.Up.X.Swinging	= true;
			MainCamera.SwingBaseDefinition.Up.X.Force	= 0.01f;
			MainCamera.SwingDirection	= Camera.SwingDirectionType.Sin;

			MainCamera.SwingBaseDefinition.Position.X.Inverted	= true;
			MainCamera.SwingBaseDefinition.Position.X.Swinging	= true;
			MainCamera.SwingBaseDefinition.Position.X.Force	= 0.2f;
			
			MainCamera.SwingBaseDefinition.Position.Y.Swinging	= true;
			MainCamera.SwingBaseDefinition.Position.Y.Force	= 0.4f;

			AssignCurrentCamera(((ItemRegistry)ResolveContext(Scene)).Cameras, MainCamera);

			// Adds the position and target items to this registry's items, alongside the frames
			// that animate them.
			Data.Items.Add(MainCamera.PositionItem);
			Data.Items.Add(MainCamera.TargetItem);

			Notifications.Frame OpenFrame	= new Notifications.Frame();
			Notifications.Frame CloseFrame	= new Notifications.Frame();


			// Creating tween steps for the main camera position
			TweenStep MainClose	= new TweenStep(MainCamera.PositionItem,
							    new TweenStep.Keyframe(new Vector3(0.0f, 0.0f, 10.0f), Vector3.Zero));


			// MainOpen's Next is MainClose, and OnRender interpolates across that link. MainClose
			// has no Next, so once reached it simply holds z = 10.
			TweenStep MainOpen	= new TweenStep(MainCamera.PositionItem,
							    new TweenStep.Keyframe(new Vector3(0.0f, 0.0f, 80.0f), Vector3.Zero),
							    MainClose);

			
			TweenStep MainTarget = new TweenStep(MainCamera.TargetItem,
							   new TweenStep.Keyframe(Vector3.Zero, Vector3.Zero));

			OpenFrame.Time	= 0;
			AddStepToFrame(OpenFrame.Items, MainOpen);
			OpenFrame.Items.AddStep(MainTarget);

			// Because MainClose sits at time 25, the fly-in spans frame numbers 0 to 25.
			CloseFrame.Time	= 25;
			AddStepToFrame(CloseFrame.Items, MainClose);

			Data.Layout.AddFrame(OpenFrame);
			Data.Layout.AddFrame(CloseFrame);
		}
		
		
		
		private void Initialize2()
		{
		}
		
		
		
		/// <summary>
		/// Runs under layoutState, so disposal cannot overlap RecreateTextures or ResetDevice.
		/// </summary>
		private void DisposeResources()
		{
			lock (layoutState)
			{
				if (device != null)
				{
					device.Dispose();
				}

				if (effect != null)
				{
					effect.Dispose();
				}

				if (sprite != null)
				{
					sprite.Dispose();
				}
				
				if (mesh != null)
				{
					mesh.Dispose();
				}

				if (placeholderThumbnailTexture != null)
				{
					placeholderThumbnailTexture.Dispose();
				}

				if (errorThumbnailTexture != null)
				{
					errorThumbnailTexture.Dispose();
				}

				if (skyBoxTexture != null)
				{
					skyBoxTexture.Dispose();
				}
			
				if (RightTexture != null)
				{
					RightTexture.Dispose();
				}
			
				if (hoverFrameTexture != null)
				{
					hoverFrameTexture.Dispose();
				}
			
				if (LeftTexture != null)
				{
					LeftTexture.Dispose();
				}
			
				if (selectedBoardTexture != null)
				{
					selectedBoardTexture.Dispose();
				}
			
				if (floorMesh != null)
				{
					floorMesh.Dispose();
				}
			}
		}
		
		

		/// <summary>
		/// Releases both render textures before allocating replacements at the control's current
		/// Width and Height. A creation failure is treated as possible device loss.
		/// </summary>
		private void RecreateTextures()
		{
			lock (layoutState)
			{
				// Create the render target textures
				ReleaseDisposable(emptyTexture);
				Memory.DisposeObject(depthTexture);
				
				try
				{
					emptyTexture = new Texture(device, Width, Height, 1,
								    Usage.None, Format.A8R8G8B8, Pool.Managed);

					depthTexture = new Texture(device, Width, Height, 1,
								    Usage.None, Format.A8R8G8B8, Pool.Managed);
				}
				catch
				{
					HandleDeviceLost();
				}
			}
		}
		
		
		
		/// <summary>
		/// deviceLost is cleared first, so it is true on return only when TestCooperativeLevel
		/// reports DeviceLost. DeviceNotReset triggers a reset, any other failure returns with
		/// lastError untouched, and success clears lastError.
		/// </summary>
		private void HandleDeviceLost()
		{
			deviceLost	= false;

			if (device == null)
			{
				return;
			}

			Result Result = device.TestCooperativeLevel();

			// Check to see if the device is okay
			if (Result.IsFailure)
			{
				// On device lost error we need to prevent reading from and writing to the device
				if (Result == ResultCode.DeviceLost)
				{
					deviceLost	= true;
				}
				else if (Result == ResultCode.DeviceNotReset)
				{
					ResetDevice();
				}

				return;
			}

			lastError	= string.Empty;
		}
		
		
		
		private void ResetDevice()
		{
			if (device == null)
			{
				return;
			}

			// A reset cannot succeed while the device is still lost, so nothing is attempted until
			// HandleDeviceLost sees a non-lost state.
			if (deviceLost)
			{
				return;
			}

			lock (layoutState)
			{
				// The effect and sprite must release device-dependent resources before Reset and
				// reacquire them after it. ConfigureDeviceState then reapplies device state, which
				// Reset returns to defaults.
				if (effect != null)
				{
					effect.OnLostDevice();
				}
				
				if (sprite != null)
				{
					sprite.OnLostDevice();
				}

				
				try
				{
					// Reset the device
					device.Reset(presentParameters);

					if (effect != null)
					{
						effect.OnResetDevice();
					}

					if (sprite != null)
					{
						sprite.OnResetDevice();
					}

					ConfigureDeviceState();
				}
				catch (Direct3D9Exception Exception)
				{
					// The error we encountered out of the control of the show room program
					lastError	= Exception.Message;
				}
			}
		}
		
	
		
		/// <summary>
		/// Renders synchronously on the calling thread, unlike RenderLoop, which marshals onto the
		/// control.
		/// </summary>
		private void RequestRender()
		{
			OnRender(this, EventArgs.Empty);
		}

		

		private void OnRender(object sender, EventArgs e)
		{
			const float FullCircle = 6.2831855f;

			// Data.version is the current frame number and Data.selectedIndex is the final one.
			ItemRegistry Data = Scene.LastItem();
			
			lock (dataContext)
			{
				Camera Camera = Data.Cameras.CurrentCamera;
				int Time = Data.version;

				// Once version passes the final frame, the animation completes and frameCount
				// resets for the next run. Rendering continues only if the current camera is
				// swinging.
				if (Time > Data.selectedIndex)
				{
					// The animation has finished
					Data.Complete();

					frameCount	= 0;
					isAnimating	= false;
					isRunning	= ReadIsSwinging(GetSwingBaseDefinition(Camera));
				}
				else
				{
					if (frameCount == 0)
					{
						// Records the start tick on the first animated tick. Elapsed time below is
						// measured from it.
						frameCount	= Environment.TickCount;
					}

					isAnimating	= true;

					// Calculate new movements
					for (int i = 0; i < Data.Layout.Count; i++)
					{
						Notifications.Frame Frame = (Notifications.Frame)GetLayoutFrame(Data.Layout, i);

						// Frames whose start time has not been reached contribute nothing yet.
						if ((Frame == null) || (Frame.Time > Time))
						{
							continue;
						}

						for (int j = 0; j < Frame.Items.Count; j++)
						{
							TweenStep Step = (TweenStep)GetFrameStep(Frame.Items, j);

							// Steps being dragged are never repositioned by the tween, but their
							// world matrix is still rebuilt below. A step with no Next snaps to
							// its own keyframe.
							if ((Step.Next != null) && (Step.ShowroomItem.Dragged == false))
							{
								// Interpolates only while the next step's frame has not passed.
								// Afterwards the item keeps its last value.
								if (((Notifications.Frame)GetStepFrame(Step.Next)).Time >= Time)
								{
									Vector3 Position	= Step.Next.Location.Position;
									Vector3 Rotation	= Step.Next.Location.Offset;
									Vector3 Scale		= Step.Next.Location.Scale;
									short Alpha		= Step.Next.Location.Alpha;

									// For MainOpen at Time 10, Rate is (10 − 0) / (25 − 0) = 0.4
									// before easing.
									float Rate	= (float)(Time - Frame.Time) /
											  (float)(Step.Next.GetFrame().Time - Frame.Time);

									Tween.TweenType EaseType;
									// Steps with None or Default easing inherit the registry's
									// easing type.
									if ((Step.Easing == Tween.TweenType.None) || (Step.Easing == Tween.TweenType.Default))
									{
										EaseType	= Data.activeTween;
									}
									else
									{
										EaseType	= Step.Easing;
									}

									int Speed;
									// A step's own Delay wins only when non-zero and different
									// from the registry counter, which is 4 in AnimateCamera.
									if ((Step.Delay != Data.counter) && (Step.Delay != 0))
									{
										Speed	= Step.Delay;
									}
									else
									{
										Speed	= Data.counter;
									}
									
									// Smooth movement
									Rate	= Tween.Ease(EaseType, Rate, Speed);

									if (Step.Location.Position != Position)
									{
										SetItemPosition(Step.ShowroomItem, Step.Location.Position +
												  (Rate * (Position - Step.Location.Position)));
									}

									if (Step.Location.Offset != Rotation)
									{
										// Relative coordinate rotation of cartesian co-ordinates
										Vector3 Rotate	= Rotation - Step.Location.Offset;

										// End forces each angle difference non-negative, so −π/2
										// becomes 3π/2 and the turn always runs positive. Reverse
										// forces it non-positive, so π/2 becomes −3π/2. The
										// default case wraps the difference into [−π, π] for the
										// shortest turn, so 5 becomes about −1.283.
										switch (Step.Phase)
										{
											case TweenStep.TweenPhase.End:
											{
												if (Rotate.X < 0.0f)
												{
													Rotate.X = FullCircle + Rotate.X;
												}

												if (Rotate.Y < 0.0f)
												{
													Rotate.Y = FullCircle + Rotate.Y;
												}

												if (Rotate.Z < 0.0f)
												{
													Rotate.Z = FullCircle + Rotate.Z;
												}

												break;
											}

											case TweenStep.TweenPhase.Reverse:
											{
												if (Rotate.X > 0.0f)
												{
													Rotate.X = -(FullCircle - Rotate.X);
												}

												if (Rotate.Y > 0.0f)
												{
													Rotate.Y = -(FullCircle - Rotate.Y);
												}

												if (Rotate.Z > 0.0f)
												{
													Rotate.Z = -(FullCircle - Rotate.Z);
												}

												break;
											}

											default:
											{
												Rotate.X	= Rotate.X % FullCircle;
												Rotate.Y	= Rotate.Y % FullCircle;
												Rotate.Z	= Rotate.Z % FullCircle;

												if (Rotate.X > Math.PI)
												{
													Rotate.X = -(FullCircle - Rotate.X);
												}

												if (Rotate.X < -Math.PI)
												{
													Rotate.X = FullCircle + Rotate.X;
												}

												if (Rotate.Y > Math.PI)
												{
													Rotate.Y = -(FullCircle - Rotate.Y);
												}

												if (Rotate.Y < -Math.PI)
												{
													Rotate.Y = FullCircle + Rotate.Y;
												}

												if (Rotate.Z > Math.PI)
												{
													Rotate.Z = -(FullCircle - Rotate.Z);
												}

												if (Rotate.Z < -Math.PI)
												{
													Rotate.Z = FullCircle + Rotate.Z;
												}

												break;
											}
										}

										SetItemRotation(Step.ShowroomItem, Step.Location.Offset + (Rate * Rotate));
									}

									if (Step.Location.Scale != Scale)
									{
										SetItemScale(Step.ShowroomItem, Step.Location.Scale +
											       (Rate * (Scale - Step.Location.Scale)));
									}

									// The interpolated alpha is truncated toward zero when cast to
									// short.
									Step.ShowroomItem.Alpha	= (short)(Step.Location.Alpha +
													  ((Alpha - Step.Location.Alpha) * Rate));
								}
							}
							else
							{
								if (Step.ShowroomItem.Dragged == false)
								{
									Step.ShowroomItem.Position	= Step.Location.Position;
									Step.ShowroomItem.Rotation	= Step.Location.Offset;
									Step.ShowroomItem.Scale		= Step.Location.Scale;
									SetItemAlpha(Step.ShowroomItem, Step.Location.Alpha);
								}
							}

							Step.ShowroomItem.SetWorldMatrix();
						}
					}

					// Advance to the next frame
					if (Data.version == Data.selectedIndex)
					{
						Data.version++;
					}
					else
					{
						float Elapsed	= GetTickCount() - frameCount;

						Data.version	= (int)(Elapsed * fps / 1000f);

						if (Data.version > Data.selectedIndex)
						{
							Data.version	= Data.selectedIndex;
						}
					}

					isRunning	= true;
				}
			}

			// Any exception while drawing is assumed to come from the device and triggers the
			// lost-device check.
			try
			{
				RenderScene();
			}
			catch (Exception)
			{
				HandleDeviceLost();
			}
		}
		
		
		
		
		private void RenderLoop()
		{
			while (true)
			{
				if (this.DesignMode)
				{
					return;
				}

				// Keeps ticking while the control is live and running, on an explicit request, or
				// while the device is lost, so each tick rechecks the device through OnRender's
				// failure path.
				if ((Created && Visible && Enabled && isRunning) || updateRequested || deviceLost)
				{
					updateRequested	= false;
					InvokeOnControl(this, new EventHandler(OnRender));

					Thread.Sleep(10);
				}
				else
				{
					// Blocks the thread until UpdateScene signals renderEvent.
					renderEvent.Reset();
					renderEvent.WaitOne();
				}
			}
		}

		

		
		/// <summary>
		/// The flag is set before signalling, so the woken loop renders at least once even if
		/// isRunning is false.
		/// </summary>
		public void UpdateScene()
		{
			updateRequested	= true;
			SignalWaitHandle(renderEvent);
		}
		
		
		
		/// <summary>
		/// Each call creates a new render thread. In designer mode no thread is started.
		/// </summary>
		public void Start()
		{
			if (this.DesignMode == false)
			{
				renderThread	= new Thread(new ThreadStart(RenderLoop));

				// Start the drawing thread
				StartThread(renderThread);
			}
		}

		
		
		/// <summary>
		/// Has no effect if Start never created a thread.
		/// </summary>
		public void Stop()
		{
			if (renderThread != null)
			{
				AbortThread(renderThread);
			}
		}
	}
}
