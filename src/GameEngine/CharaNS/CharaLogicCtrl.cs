/*
 * Drives a Character's movement along waypoints, its turning and a vertical hit-fly offset, all
 * advanced by update each frame. Straight moves build a two-point path from the current position.
 * When A* is ready, goToPosition instead queues a shared seek request that updateSeekRequest
 * starts later, and OnSeekComplete trims and simplifies the found path before setPath installs it.
 * moveUpdate steps toward the current waypoint at _moveSpeed. onReachPathEnd or PathInterrupt stop
 * the move, then run the stored end callback with its parameter. Timed variants derive _moveSpeed
 * from path length over _moveTime and restore the previous speed when the move stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameEngine.Utils;
using DG.Tweening;

namespace GameEngine.CharaNS
{
	/// <summary>
	///   <para>角色逻辑控制</para>
	/// </summary>
	public class CharaLogicCtrl
	{
		/// <summary>
		/// Receives the parameter given when the move started; runs on arrival, after an unusable
		/// seek, or at once when already in range.
		/// </summary>
		public delegate void EndWayCallBack(object param = null);

		private const float DEFAULT_MOVE_SPEED = 5.0f;	// 移动速度
		/** 对应的角色对象 */
		protected Character _chara;

		private CharaBaseCtrl _charCtrl;

		/** 某些趋势目标下要到达目标点的地图中移动速度 */
		protected float _moveSpeed;
        /** 移动速度是否由时间确定 */
		protected float _moveTime;
		/// <summary>
		/// Speed in force before a timed move replaced it, put back when the move stops.
		/// </summary>
		protected float _lastMoveSpeed;
		/** 目标点 */
		private Vector3 _dest;
		private bool _isWalking;

		/// <summary>
		/// While true, each new waypoint turns the character toward it; stopMove sets it true
		/// again.
		/// </summary>
		private bool _turnPath = true;
		private Vector3 _moveDir = Vector3.forward;

		/** 上次移动的时间 */
		private float _walkingTime = 0.0f;


		/** 路径中的转折点 */
		private Vector3[] _path;
		/** 当前所在路径点索引 */
		protected int _currentWaypoint = 0;

		/** 从转向到朝向完成的时间比 */
		private float _rotationRate = -1f;
		/** 朝向的速度 */
        private float _rotationSpeed = 6f;

		/// <summary>
		/// Reverses facing so the character looks away from its direction of travel; cleared by
		/// stopMove.
		/// </summary>
		private bool _moveBack = false;

		/// <summary>
		/// Set while an A* result is pending; OnSeekComplete ignores results once it is cleared.
		/// </summary>
		private bool _isSeeking = false;
		protected Seeker _seeker;

		private float _gravity = 65f;


		/// <summary>
		/// Shared by all instances: each request is four entries, seeker, start, end, callback,
		/// dequeued in that same order.
		/// </summary>
		private static Queue _seekRequestList = new Queue();

		/// <summary>
		/// Height difference from a segment's start that makes modifyAstar add ground-following
		/// points.
		/// </summary>
		private static float ALLOW_Y_OFFSET = 0.2f;
		/// <summary>
		/// A ground sample is kept only if its height differs from the last kept one by more than
		/// this.
		/// </summary>
		private static float ALLOW_Y_ONEUNIT_OFFSET = 0.05f;
		/// <summary>
		/// Spacing of ground samples along a segment that changes height.
		/// </summary>
		private static float YCHANGE_STEP = 0.5f;
		/// <summary>
		/// 动作完成后，回调结束函数
		/// </summary>
	    protected EndWayCallBack _endCallback;
		protected object _endCallParam;

		private Quaternion _originRotation;
		private Quaternion _targetRotation;


		/// <summary>
		/// Current lift of the model during hit-fly; _hSpeed is its vertical speed, _flyHeight its
		/// cap and _hoverTime a slow-fall countdown.
		/// </summary>
		private float _hoverHeight = 0;
		private float _hSpeed = 0;
		private float _flyHeight = 0;
		private float _hoverTime = 0;

		/// <summary>
		/// Must run before any move: it sets the starting speed and adds the controller wrapper and
		/// the Seeker that goToPosition uses.
		/// </summary>
		public void initCtrl(Character chara)
		{
			_chara = chara;
			updateMoveSpeed(DEFAULT_MOVE_SPEED, false);
			
			setCharCtrl();
			_seeker = NGUITools.AddMissingComponent<Seeker>(_chara.gameObject);
		}
		
		public bool isMoveing()
		{
			return _isWalking;
		}

		private void setCharCtrl(float radius = 0.5f, float height = 1.8f, float centerAdd = 0)
		{
			// Only creates the wrapper once; resizing later goes through changeCharCtrlSize.
			if (_charCtrl == null)
			{
				_charCtrl = new CharaBaseCtrl();
				_charCtrl.initCharaCtrl(_chara, radius, height, centerAdd);
			}
		}

		public void changeCharCtrlSize(float radius = 0.5f, float height = 1.8f, float centerAdd = 0)
		{
			if (_charCtrl != null)
			{
				_charCtrl.changeCharaCtrlSize(radius, height, centerAdd);
			}
		}


		/// <summary>
		///   <para>更新移动速度</para>
		/// </summary>
		public void updateMoveSpeed(float speed, bool updateAnim)
		{
			// Negative speeds clamp to 0. Animation speed scales against the default 5, so speed
			// 7.5 plays the move animation at 1.5.
			_moveSpeed = (speed > 0) ? speed : 0;
			if (updateAnim)
			{
				float anim_speed = _moveSpeed / DEFAULT_MOVE_SPEED;
				_chara.setAnimSpeed(anim_speed);
			}
		}

		public void setMoveBack(bool isBack)
		{
			_moveBack = isBack;
		}

		/// <summary>
		///   <para>使用AStar寻路的移动</para>
		/// </summary>
		public void goToPosition(Vector3 dest, EndWayCallBack callback, object endCallParam = null)
		{
			_isWalking = true;
			_dest = dest;
			_endCallback = callback;
			_endCallParam = endCallParam;

			// With A* ready the character waits for OnSeekComplete before moving; otherwise it
			// walks straight at the target.
			if (PathFindingUtils.astarReady)
			{
				_isSeeking = true;
				CharaLogicCtrl.seekPathAstar(_chara.gameObject.transform.position, dest, OnSeekComplete, _seeker);
			}
			else
			{
				// 直接走的路线
				directPath(dest, callback, true);
		    }
		}

		public void goToPositionRange(Vector3 dest, float range, EndWayCallBack callback, object endCallParam = null)
		{
			Vector3 org_pos = _chara.GetPos();

			// Targets the point range short of dest on the line toward the character. Example:
			// character at (10,0,0), dest at origin, range 3 gives (3,0,0); if already within
			// range the callback runs and no move starts.
			Vector3 new_dest = range * (org_pos - dest).normalized + dest;
			if (Vector3.Distance(org_pos, dest) <= range)
			{
				if (callback != null)
				{
					callback(endCallParam);
				}
				return;
			}

			goToPosition(new_dest, callback, endCallParam);
		}

		public void goToPositionByTime(Vector3 dest, float time, EndWayCallBack callback, object endCallParam = null)
		{
			// The timed speed is applied once the path is known, in OnSeekComplete or directPath.
			_moveTime = time;
			goToPosition(dest, callback, endCallParam);
		}

		public void goToPositionStraightByTime(Vector3 dest, float time, EndWayCallBack callback, object endCallParam = null)
		{
			_moveTime = time;
	        goToPositionStraight(dest, callback, endCallParam);
        }

		public void goToPositionStraight(Vector3 dest, EndWayCallBack callback, object endCallParam = null)
		{
			_chara.setMoveAnimation(MOVE_TYPE.RUN, 0.1f);
			_isWalking = true;
	        _dest = dest;
	        _endCallback = callback;
            _endCallParam = endCallParam;

	        directPath(dest, callback, true); // 直接走的路线
        }

		public static bool getPosByRange(Character src, float range, float angle, ref Vector3 dest)
		{
			dest = Vector3.zero;

			if (src == null)
			{
				return false;
			}

			// Rotates the source's forward by angle degrees about up and places dest range minus 1
			// units away. Example: range 3, angle 90 gives a point 2 units to the source's right.
			Quaternion rotate = Quaternion.AngleAxis(angle, Vector3.up);
			Vector3 forward = src.gameObject.transform.forward.normalized;
			Vector3 out_forward = rotate * forward;

			dest = (range - 1) * out_forward + src.gameObject.transform.position;

			return true;
		}

		private static void seekPathAstar(Vector3 start, Vector3 end, OnPathDelegate callback, Seeker seeker)
		{
			// Only queues; the search starts on the next updateSeekRequest call.
			_seekRequestList.Enqueue(seeker);
			_seekRequestList.Enqueue(start);
			_seekRequestList.Enqueue(end);
			_seekRequestList.Enqueue(callback);
		}

		private void OnSeekComplete(Pathfinding.Path p)
		{
			// Results are dropped once stopMove or a direct move has cleared the seeking flag. An
			// error counts as a path that cannot be used.
			if (this != null && _chara.gameObject != null && _isSeeking)
			{
				if (_moveTime > 0)
				{
					// Example: a 12-unit path with _moveTime 3 gives speed 4.
					float total_length = p.GetTotalLength();
					_lastMoveSpeed = _moveSpeed;
					_moveSpeed = total_length/_moveTime;
				}

				bool can_move = false;
				_isSeeking = false;
				// Radius 0 makes GetCutPathCount return the full count, so no end points are cut.
				int end_count = p.error ? 0 : GetCutPathCount(p.vectorPath, 0);
				if (end_count > 0)
				{
					List<Vector3> new_path = modifyAstar(p.vectorPath, end_count);
					if (new_path != null)
					{
						_chara.setMoveAnimation(MOVE_TYPE.RUN, 0.2f);
						setPath(new_path.ToArray(), 0);
						can_move = true;
					}
				}

				// An unusable path still ends the move and runs the end callback.
				if (!can_move)
				{
					PathInterrupt();
				}
			}
		}

		private List<Vector3> modifyAstar(Pathfinding.Path p)
		{
			if (p != null)
			{
				return modifyAstar(p.vectorPath);
			}
			return null;
		}

		/// <summary>
		///   <para>对AStar2寻到的路径做修改</para>
		/// </summary>
		private List<Vector3> modifyAstar(List<Vector3> pList, int endCount = -1)
		{
			// Skips points visible in an unblocked line from the last kept point; when a point is
			// blocked, the last visible one becomes a corner. The final point is always appended,
			// and the character's own position is not. Returns null for an empty list.
			int end_index = pList.Count;
			if (endCount > 0 && endCount <= end_index)
			{
				end_index = endCount;
			}
			
			if (end_index >= 1)
			{
				List<Vector3> start_path = new List<Vector3>();
				Vector3 start_pos = _chara.gameObject.transform.position;

				int start_index = 0;

				Vector3 end_pos = pList[start_index];
				bool need_y_change = false;

				for (int i = start_index + 1; i < end_index; i++)
				{
					Vector3 pos_end = pList[i];
					if (!PathFindingUtils.hasLineBlock(start_pos, pos_end))
					{
						end_pos = pos_end;

						// Once set, ground samples from insertYChangePos go in ahead of each
						// corner added afterwards.
						if (Mathf.Abs(pos_end.y - start_pos.y) >= ALLOW_Y_OFFSET)
						{
							need_y_change = true;
						}
					}
					else
					{
						if (need_y_change)
						{
							insertYChangePos(start_pos, end_pos, start_path);
						}

						start_path.Add(end_pos);

					    start_pos = end_pos;
				
						end_pos = pos_end;
                    }
				}
				end_pos = pList[end_index-1];

				
				if (need_y_change)
				{
					insertYChangePos(start_pos, end_pos, start_path);
                }
				
				start_path.Add(end_pos);

				return start_path;
            }

			return null;
		}

		private void insertYChangePos(Vector3 beginPos, Vector3 endPos, List<Vector3> modifyPath)
		{
			// Samples every YCHANGE_STEP from beginPos, drops each sample onto the ground and
			// keeps the ones whose height changed enough. Example: a 2.3-unit segment gives 4
			// samples; neither endpoint is added here.
			Vector3 diff_vec = endPos - beginPos;
			Vector3 uni_vec = diff_vec.normalized;
			float length = diff_vec.magnitude;
			int step_count = Mathf.FloorToInt(length / YCHANGE_STEP);

			float last_y = beginPos.y;

			for (int i = 0; i < step_count; i++)
			{
				Vector3 now_pos = beginPos + uni_vec * YCHANGE_STEP * (i + 1);

				now_pos = PathFindingUtils.getOnGroundPos(now_pos);

				if (Mathf.Abs(now_pos.y - last_y) > ALLOW_Y_ONEUNIT_OFFSET)
				{
					modifyPath.Add(now_pos);
					last_y = now_pos.y;
				}
			}
		}

		/// <summary>
		///   <para>获取截断路径的个数</para>
		/// </summary>
		private int GetCutPathCount(List<Vector3> path, float radius)
		{
			// Keeps the leading points up to the last one still at least radius from _dest.
			// Example: radius 1 and distances 5, 2, 0.5 give 2; 0 if every point is closer.
			int num = path.Count;

			float abs_radius = Mathf.Abs(radius);
			if (abs_radius < 0.001f)
			{
				return num;
			}

			int result = 0;
			
			for (int i = num; i >= 1; i--)
			{
				if (Mathf.Abs(Vector3.Distance(_dest, path[i-1])) >= abs_radius)
				{
					result = i;
					break;
				}
			}

			return result;
		}

		private void PathInterrupt()
		{
			EndWayCallBack callback = _endCallback;
			object callParam = _endCallParam;

			_endCallback = null;
			_endCallParam = null;


			// Speed is restored here, so the stopMove below finds _moveTime already 0.
			if (_moveTime > 0)
			{
				_moveSpeed = _lastMoveSpeed;
				_moveTime = 0;
				_lastMoveSpeed = 0;
			}

			// The move ends (walking flag, any older path) before the callback runs, so a move the
			// callback starts is kept.
			stopMove();
			if (callback != null)
			{
				callback(callParam);
			}
		}

		/// <summary>
		///   <para>战斗中移动用函数</para>
		/// </summary>
		public void battleMove(Vector3 dest, float move_speed, EndWayCallBack callback, object endCallParam = null)
		{
			// The speed set here stays after the move; only timed moves restore an earlier speed.
			_moveSpeed = move_speed;
			_chara.setMoveAnimation(MOVE_TYPE.RUN, 0.1f);

			_isWalking = true;
			_dest = dest;
			_endCallback = callback;
			_endCallParam = endCallParam;

			directPath(dest, callback, true);
		}

		public void battleMoveByTime(Vector3 dest, float move_time, EndWayCallBack callback, object endCallParam = null)
		{
			// battleMove sets speed to the default 5 first, so 5 is what gets restored when this
			// timed move stops.
			_moveTime = move_time;

			battleMove(dest, DEFAULT_MOVE_SPEED, callback, endCallParam);
        }

		/// <summary>
		///   <para>无移动动作的移动</para>
		/// </summary>
		public void noAnimationMove(Vector3 dest, float move_speed, EndWayCallBack callback, object endCallParam = null)
		{
			_moveSpeed = move_speed;

			_isWalking = true;
			_dest = dest;
			_endCallback = callback;
			_endCallParam = endCallParam;

			directPath(dest, callback); // 直接走的路线
		}

		/// <summary>
		///   <para>停止移动</para>
		/// </summary>
		public void stopMove(bool animImm = false)
		{
			// A disposed character is left untouched. Otherwise the destination becomes the
			// current position and the callback is dropped without running; callers that need it
			// read it first.
			if (_chara.isDispose)
			{
				return;
			}

			_turnPath = true;

			_dest = _chara.GetPos();
			_path = null;
			_currentWaypoint = 0;
			_isWalking = false;
			_isSeeking = false;
			_moveBack = false;
			_walkingTime = 0;

			_chara.setMoveAnimation(MOVE_TYPE.STAND, animImm ? 0 : 0.2f);

			_endCallback = null;
			_endCallParam = null;

			if (_moveTime > 0)
			{
				_moveSpeed = _lastMoveSpeed;
				_moveTime = 0;
				_lastMoveSpeed = 0;
			}
		}


		/// <summary>
		///   <para>直线路徑（目前是直接走到目标点）</para>
		/// </summary>
		private void directPath(Vector3 des, EndWayCallBack callback, bool sendPath = true)
		{
		    if (null == _chara)
		    {
		        return;
		    }

		    // The path holds the current position, then des; starting at waypoint 1 heads straight
		    // for des.
		    Vector3[] path = new Vector3[2];
		    path[0] = _chara.GetPos();
		    path[1] = des;

			if (_moveTime > 0)
			{
				float distance = Vector3.Distance(path[0], path[1]);
				_lastMoveSpeed = _moveSpeed;
				// Example: 10 units with _moveTime 2 gives speed 5.
				_moveSpeed = distance/_moveTime;
			}

		    setPathDirect(path, 1, callback, sendPath);
		}

		private void setPathDirect(Vector3[] path, int wayPointIndex, EndWayCallBack callback, bool sendPath = true)
        {
			// An empty path leaves the current move and callback unchanged.
			if (path != null && path.Length == 0)
            {
				return;
            }
            _endCallback = callback;
            _isSeeking = false;

            setPath(path, wayPointIndex, sendPath);
        }

		/// <summary>
		///   <para>设置行走路径</para>
		/// </summary>
		protected void setPath(Vector3[] path, int wayPointIndex, bool sendPath = true)
		{
            // Walking start time, kept until stopMove zeroes it.
            if (_walkingTime == 0)
		    {
				_walkingTime = Time.time;
		    }

            _path = path;
		    _currentWaypoint = wayPointIndex;

		    if (_turnPath && path.Length > wayPointIndex)
            {
				// Fighters and the 2D camera only flip left or right by comparing x with the
				// waypoint; equal x keeps the facing, and moving back inverts it.
				if (_chara.mgr_type == CHARA_MGR_TYPE.FIGHTER || CameraUtils.curCameraType == GameCameraType.Camera_2D)
				{
					if (path[wayPointIndex].x < _chara.GetPos().x)
					{
						if (!_moveBack)
						{
							_chara.SetBattleDir(CharaBattleDir.RIGHT);
						}
						else
						{
							_chara.SetBattleDir(CharaBattleDir.LEFT); 
						}
					}
					else if (path[wayPointIndex].x > _chara.GetPos().x)
					{
						if (!_moveBack)
						{
							_chara.SetBattleDir(CharaBattleDir.LEFT);
						}
						else
						{
							_chara.SetBattleDir(CharaBattleDir.RIGHT);
						}
					}
				}
				else
				{
					setDesRotation(path[wayPointIndex], false);
				}
            }
		}

		private void setDesRotation(Vector3 target, bool lockOneFrame, float speed = 10.0f)
		{
			// Turning starts from the current rotation at rate 0; rotationUpdate adds speed times
			// frame time, so the default 10 takes 0.1 s. A zero horizontal direction keeps the old
			// target, and speed 0 snaps at once.
			_originRotation = _chara.gameObject.transform.rotation;

			Vector3 dir = target - _chara.gameObject.transform.position;

			if (_moveBack)
			{
				dir = -dir;
			}

			dir.y = 0.0f;
			if (dir != Vector3.zero)
			{
                _targetRotation = Quaternion.LookRotation(dir, Vector3.up);
                _rotationRate = 0.0f;
			}

			if (speed == 0)
			{
				_chara.gameObject.transform.rotation = _targetRotation;
				_rotationRate = -1;
			}

			_rotationSpeed = speed;
        }

		public static void updateSeekRequest()
		{
			// Drains every queued request; a request is dropped when its seeker has no game object
			// or A* is no longer ready.
			while (_seekRequestList.Count > 0)
			{
				Seeker seeker = _seekRequestList.Dequeue() as Seeker;
				Vector3 start = (Vector3)_seekRequestList.Dequeue();
				Vector3 end = (Vector3)_seekRequestList.Dequeue();
				OnPathDelegate callback = _seekRequestList.Dequeue() as OnPathDelegate;

				if (seeker != null && seeker.gameObject != null && PathFindingUtils.astarReady)
				{
					seeker.StartPath(start, end, callback);
				}
			}
		}

		protected void moveUpdate(float elapsedTime)
		{
			if (_path == null)
			{
				return;
			}

		    // 走到目标点
			if (_path.Length <= _currentWaypoint)
			{
				stopMove();
				return;
			}

			nextMoveStep(elapsedTime);
		}

		protected void rotationUpdate(float elapsedTime)
		{
			if (_rotationRate != -1f)
			{
				// A rate of -1 means no turn is running. Example: speed 10 at 60 fps reaches 1
				// after 6 frames.
				_rotationRate += (_rotationSpeed * Time.deltaTime);
				if (_rotationRate >= 1)
				{
					_chara.gameObject.transform.rotation = _targetRotation;
					_rotationRate = -1;
				}
				else if (_originRotation != _targetRotation)
				{
					_chara.gameObject.transform.rotation = Quaternion.Lerp(_originRotation, _targetRotation, _rotationRate);
				}
				else
				{
					_rotationRate = -1;
				}
			}
		}

		private void nextMoveStep(float deltaTime)
		{
			if (deltaTime <= 0)
			{
				return;
			}

			Vector3 charPos = _chara.GetPos();

			Vector3 vDeltaPos = _path[_currentWaypoint] - charPos;
			Vector3 vStep = vDeltaPos.normalized * _moveSpeed * deltaTime;
			_moveDir = vDeltaPos.normalized;

			bool bArrived = false;

		    if (_moveDir == Vector3.zero)
		    {
				bArrived = true;
		    }
		    else
		    {
				Vector3 no_y_delta_pos = vDeltaPos;
				no_y_delta_pos.y = 0;

				// Arrival ignores height: within 0.001 horizontally counts as reached, and a step
				// that would overshoot snaps onto the waypoint.
				if (no_y_delta_pos.magnitude < 0.001)
				{
					bArrived = true;
				}
                else if (vStep.sqrMagnitude >= vDeltaPos.sqrMagnitude)
                {
					_chara.SetPos(_path[_currentWaypoint]);
                    bArrived = true;
                }
		    }

			if (!bArrived)
			{
				// 位移
				if (_charCtrl != null)
				{
					// With a controller the transform is moved directly; CharacterController.Move
					// is not used here.
					_chara.gameObject.transform.Translate(vStep, Space.World);
				}
				else
				{
					_chara.SetPos(charPos + vStep);
				}
				
			}
			else
			{
				_currentWaypoint++;
				if (_currentWaypoint < _path.Length)
				{
					if (_turnPath)
					{
						setDesRotation(_path[_currentWaypoint], false);
					}

					// Leftover frame time carries on. Example: a 0.1 s frame with 0.3 units left
					// at speed 5 uses 0.06 s, so 0.04 s goes toward the next waypoint.
					float time_need = vDeltaPos.magnitude / _moveSpeed;
					deltaTime -= time_need;
					nextMoveStep(deltaTime);
				}
				else
				{
                    _path = null;
                    _currentWaypoint = 0;
					onReachPathEnd();
				}
			}
		}

		protected void onReachPathEnd()
		{
			// stopMove clears the callback, so it is kept first and runs after the stop; a callback
			// that starts a new move keeps that move.
			EndWayCallBack callback = _endCallback;
			object callParam = _endCallParam;
			stopMove();
			if (callback != null)
			{
				callback(callParam);
			}
		}


		// 有些技能需要特殊移动的情况
	public void battleSpecialMove(float move_time, float x_end_pos, int x_ease_type, bool move_to_top, float y_top_pox, float y_end_pos, int y_time_percent, int y_top_ease_type, int y_end_ease_type)
	{
			// Kills running tweens first. x tweens over the full time. When move_to_top is true, y
			// rises for y_time_percent of the time, then moves to y_end_pos: 2 s at 30 gives 0.6 s
			// up and 1.4 s down. The ease integers are cast to DOTween's Ease.
			_chara.gameObject.transform.DOKill();
			if (!move_to_top)
			{
				_chara.gameObject.transform.DOMoveY(y_top_pox, move_time).SetEase((Ease)y_top_ease_type);
			}
			else
			{
				_chara.gameObject.transform.DOMoveY(y_top_pox, move_time * y_time_percent/100f).SetEase((Ease)y_top_ease_type).OnComplete(()=>{						
				_chara.gameObject.transform.DOMoveY(y_end_pos, move_time * (1- y_time_percent/100f)).SetEase((Ease)y_end_ease_type);});
			}
			
            _chara.gameObject.transform.DOMoveX(x_end_pos, move_time).SetEase((Ease)x_ease_type).SetAutoKill(false);
        }

	    public void setHitFly(float hover_time, float start_speed, float fly_height, float g)
		{
			// flyUpdate acts only while the model is lifted or _hSpeed is positive, so a zero
			// start speed on the ground starts nothing.
			_hSpeed = start_speed;
			_flyHeight = fly_height;
			_hoverTime = hover_time;
			_gravity = g;
		}

		/// <summary>
		///   <para>进行击中飞起来的移动</para>
		/// </summary>
		protected void flyUpdate(float elapsedTime)
		{
			if (_hoverTime > 0)
			{
				_hoverTime -= Time.deltaTime;
			}

			// While hovering and falling, gravity is cut to 1/25; while rising below the cap,
			// speed grows until the cap zeroes it. After that the model falls at double gravity,
			// and the height is clamped to _flyHeight.
			if (_hoverHeight > 0 || _hSpeed > 0)
			{
				float speed_step = _gravity * Time.deltaTime;
                
				if (_hoverTime > 0 && _hSpeed <= 0)
				{
                    _hSpeed -= speed_step/25;
				}
				else if (_flyHeight == 0)
				{
					_hSpeed -= speed_step;
                }
				else if (_hSpeed > 0 && _hoverHeight < _flyHeight)
				{
					_hSpeed += speed_step;
                }
				else if (_hSpeed > 0 && _hoverHeight >= _flyHeight)
                {
                    _hSpeed = 0;
                }
				else
				{
					_hSpeed -= 2*speed_step;
				}

				_hoverHeight += _hSpeed * Time.deltaTime;
				if (_hoverHeight > _flyHeight)
				{
					_hoverHeight = _flyHeight;
				}
				_chara.setModelPos(Vector3.up * _hoverHeight);
				if (_hoverHeight <= 0)
				{
					// Landing resets both height and speed and puts the model back on the root.
					_hoverHeight = 0;
					_hSpeed = 0;
					_chara.setModelPos(Vector3.zero);
				}
			}
		}

		public virtual void update(float elapsedTime)
		{
			// 进行移动
			moveUpdate(elapsedTime);

			// Movement uses elapsedTime, while turning and hit-fly step by Time.deltaTime.
			rotationUpdate(elapsedTime);
			flyUpdate(elapsedTime);
		}
	}
}
