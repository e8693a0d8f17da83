// Stand-in for the game's server, which is not rebuilt: keeps a list of players that HTTP requests add,
// sends it to the client's /map namespace ten times a second and empties it on "remove all players".
// Usage: node server.js [port]   (the port defaults to the one of src/base/config.json's url)
const http = require('http');
const fs = require('fs');
const path = require('path');

const config = JSON.parse(fs.readFileSync(path.join(__dirname, '../../src/base/config.json'), 'utf8'))[0];
const port = process.argv[2] || process.env.PORT || new URL(config.url).port;
let players = [];

// GET /player?playerName=NAME&x=X&y=Y adds NAME or sets its input; without x and y it has none.
const server = http.createServer((req, res) => {
	const query = new URL(req.url, 'http://localhost').searchParams;
	const name = query.get('playerName');
	if (!req.url.startsWith('/player?') || !name) {
		res.writeHead(404);
		return res.end();
	}
	let player = players.find(p => p.name === name);
	if (!player) {
		players.push(player = { name });
	}
	player.currentInput = query.has('x') || query.has('y') ? { x: Number(query.get('x') || 0), y: Number(query.get('y') || 0) } : undefined;
	res.end(JSON.stringify(player) + '\n');
});

const map = require('socket.io')(server).of('/map');
map.on('connection', socket => {
	socket.on('remove all players', () => {
		console.log('remove all players');
		players = [];
	});
});
setInterval(() => map.emit('update players', { players }), 100);

server.listen(port, '127.0.0.1', () => console.log(`game server stand-in on http://127.0.0.1:${port}`));
